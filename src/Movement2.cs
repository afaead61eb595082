using UnityEngine;

public class Movement2 : MonoBehaviour 
{
	public Transform target;
	public float speed;
	public float rotationalspeed;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(TriggerEnterLevel2.Instance.iswalk == true)
		{
			gameObject.GetComponent<Movement2>().enabled = true;
			// Once the walk flag is set, moves along local forward every frame at
			// speed*rotationalspeed units per second, e.g. 2*3 = 6.
			transform.Translate(Vector3.forward * speed * rotationalspeed * Time.deltaTime);
		}
	}
}
