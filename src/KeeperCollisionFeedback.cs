using UnityEngine;

public class KeeperCollisionFeedback : MonoBehaviour {
	
	public KeeperController keeper;
	
	public bool stick = false;
	public Transform stickLoc; 
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void OnTriggerEnter(Collider other){
		if(other.transform == keeper.ball){
			keeper.ball.parent = stickLoc;
			keeper.ball.localScale = new Vector3(0.6631258f,0.6631258f,0.6631258f); 
			keeper.ball.rigidbody.isKinematic = true;
			keeper.ball.localPosition = Vector3.zero;
			keeper.Collided(true); //indicate that it's true collision, not landing
			keeper.ball.collider.enabled = false;
		}
		
	}

	public void OnCollisionEnter(Collision collision){
        if (collision.transform == keeper.ball)
        {
			keeper.Collided(false);
			keeper.ball.SendMessage("Brake");
        }
    }
}
