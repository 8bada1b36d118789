/*
 * Builds a row of wall members from a prefab as children of this object, centred on its local
 * origin.
 */
using UnityEngine;

public class WallController : MonoBehaviour {

    public WallMember memberPrefab;
    WallMember[] members;
    int currentMemberNum;
    float padding = 0.4f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Destroys the previous members, then places num new ones along local x. The step between
    /// members is the prefab collider's z half-extent plus padding, and the first member starts at
    /// minus half the row length. With 3 members and a half-extent of 0.5 the step is 0.9, giving
    /// positions -0.9, 0 and 0.9; a num of 0 leaves the row empty.
    /// </summary>
    public void ChangeMemberNum(int num) {

        if (members != null) {
            for (int i = 0; i < currentMemberNum; i++) {
                Destroy(members[i].gameObject);
            }
        }

        members = new WallMember[num];
        currentMemberNum = num;
        float memberWidth = memberPrefab.collider.bounds.extents.z;
        Vector3 pos = new Vector3(-(currentMemberNum - 1) * (memberWidth + padding) / 2, 0, 0);

        for (int i = 0; i < num; i++)
        {
            WallMember instance = Instantiate(memberPrefab) as WallMember;
            instance.transform.parent = transform;
            instance.name = "WallMember " + i;
            instance.transform.localPosition = pos;
            members[i] = instance;
            pos.x += memberWidth + padding;
        }

    }

}
