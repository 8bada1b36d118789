/*
 * One node of the knockout ladder tree. In Awake, a node with children centers itself between its
 * first two children and draws a line down toward them. A node with a parent draws a line up to
 * the halfway height and a line across toward its sibling, which forms the bracket. AddNation
 * fills the node, and PaintNode shows its flag and colors its lines.
 */
using UnityEngine;

public class ChampNode : MonoBehaviour {
	public ChampNode parentNode;
	public ChampNode[] childrenNode;
	protected LineRenderer lrOut1, lrOut2, lrIn;
	MeshRenderer sphere;
	protected ChampNode siblingNode;
	
	public Nationality nation;
	public bool isActive = false;
	
	void Awake () {
		
		sphere = GetComponentInChildren(typeof(MeshRenderer)) as MeshRenderer;
		
		// A non-empty childrenNode must hold at least two nodes, since indexes 0 and 1 are read.
		// For example, children at x -2 and 2 put this node at x 0.
		if(childrenNode.Length > 0) {
			transform.position = new Vector3((childrenNode[0].transform.position.x + childrenNode[1].transform.position.x) / 2, transform.position.y, transform.position.z);
			
			GameObject lineInObject = new GameObject("Line In");
			lineInObject.transform.parent = transform;
			lrIn = lineInObject.AddComponent(typeof(LineRenderer)) as LineRenderer;
			lrIn.useWorldSpace = false;
			lrIn.material = Resources.Load("Materials/SolidMats/Lit") as Material;
			lrIn.SetVertexCount(2);
			lrIn.SetPosition(0, transform.position);
			// The line ends halfway down to the children's height, so a node at y 4 with children
			// at y 2 gives an end y of 3.
			lrIn.SetPosition(1, new Vector3(transform.position.x, transform.position.y - (transform.position.y - childrenNode[0].transform.position.y) / 2, transform.position.z));	
			lrIn.SetWidth(.1f,.1f);
		}
		
		if(parentNode) {
			// The parent must have two children, and whichever one is not this node is the
			// sibling.
			siblingNode = parentNode.childrenNode[0] == this ? parentNode.childrenNode[1] : parentNode.childrenNode[0];
			
			GameObject lineOut1Object = new GameObject("Line Out1");
			lineOut1Object.transform.parent = transform;
			lrOut1 = lineOut1Object.AddComponent(typeof(LineRenderer)) as LineRenderer;
			lrOut1.material = Resources.Load("Materials/SolidMats/Lit") as Material;
			lrOut1.SetVertexCount(2);
			lrOut1.SetPosition(0, transform.position);
			lrOut1.SetPosition(1, new Vector3(transform.position.x, transform.position.y - (transform.position.y - parentNode.transform.position.y) / 2, transform.position.z));
			lrOut1.SetWidth(.1f,.1f);
			lrOut1.useWorldSpace = false;
			
			GameObject lineOut2Object = new GameObject("Line Out2");
			lineOut2Object.transform.parent = transform;
			lrOut2 = lineOut2Object.AddComponent(typeof(LineRenderer)) as LineRenderer;
			lrOut2.material = Resources.Load("Materials/SolidMats/Lit") as Material;
			lrOut2.SetVertexCount(2);
			lrOut2.SetPosition(0, new Vector3(transform.position.x, transform.position.y - (transform.position.y - parentNode.transform.position.y) / 2, transform.position.z));
			// This segment runs at the halfway height to the x midway between this node and its
			// sibling, where the sibling's own segment meets it.
			lrOut2.SetPosition(1, new Vector3((transform.position.x + siblingNode.transform.position.x) / 2, transform.position.y - (transform.position.y - parentNode.transform.position.y) / 2, transform.position.z));
			lrOut2.SetWidth(.1f,.1f);
			lrOut2.useWorldSpace = false;	
		}
		
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void AddNation(Nationality n) {
		nation = n;
		isActive = true;
	}
	
	/// <summary>
	/// Does nothing for an empty node. The parent's nation is compared, so every node should be
	/// filled before any is painted.
	/// </summary>
	public void PaintNode() {
		if(isActive) {
			sphere.material.mainTexture = Resources.Load("Textures/Flags/" + nation.flagTextureName, typeof(Texture2D)) as Texture2D;
			sphere.transform.rotation = Quaternion.Euler(-90, 0 , nation.displayRotation);
			
			if(lrIn) {
				lrIn.material.SetColor("_Emission", Color.green);
			}
			
			if(parentNode && parentNode.isActive) {
				// If the parent holds the same nation, this nation won its match and the lines up
				// turn green; a different nation turns them red.
				if(parentNode.nation == nation) {
					if(lrOut1)
						lrOut1.material.SetColor("_Emission", Color.green);
					if(lrOut2)
						lrOut2.material.SetColor("_Emission", Color.green);
				} else {
					if(lrOut1)
						lrOut1.material.SetColor("_Emission", Color.red);
					if(lrOut2)
						lrOut2.material.SetColor("_Emission", Color.red);
				}
			}
		}
	}
}
