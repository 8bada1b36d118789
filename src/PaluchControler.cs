/*
 * Shows a pointing-hand hint. Awake raises it 0.2 for penalty matches and deactivates it, and
 * FingerOn activates it. Each frame it moves toward target, or toward target2 in penalty matches,
 * with a blend factor that grows with frame, and it deactivates itself when frame reaches 30.
 */
using UnityEngine;

public class PaluchControler : MonoBehaviour {
	public Transform target;
	public Transform target2;
	int frame=0;
	MatchInfo matchInfo;
	void Awake()
	{
		if (Global.matchInfo==null)
			matchInfo=Global.DebugMatch();
		else
			matchInfo=Global.matchInfo;
		if (matchInfo.matchType==MatchInfo.MatchType.Penalty){
			transform.position=new Vector3(transform.position.x,transform.position.y+0.2f,transform.position.z);

		}
		gameObject.SetActive(false);
	}
	public void FingerOn()
	{
		gameObject.SetActive(true);
	}
	// Update is called once per frame
	void Update () {
		// The check runs before the move, so the frame that hits 30 still moves once.
		if(frame==30)
			gameObject.SetActive(false);
		if (matchInfo.matchType==MatchInfo.MatchType.Penalty){
			// The blend factor grows 0, 0.02, 0.04 and so on, so each frame covers a larger share
			// of the remaining distance; at frame 30 it is 0.6.
			transform.position=Vector3.Lerp(transform.position, target2.position, frame/50f);
			}
		else{
			transform.position=Vector3.Lerp(transform.position, target.position, frame/50f);
		}
		frame++;
	}
}
