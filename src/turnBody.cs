using UnityEngine;

public class turnBody : MonoBehaviour {
    public Transform lowerSpine;
    public float sensitivityX = 1;
	// Use this for initialization
	void Start () {
    
	}
	
	// Update is called once per frame
	void Update () {
        // The yaw follows only this frame's axis reading and never accumulates.
        float v = Input.GetAxis("Mouse Y") * sensitivityX;
        lowerSpine.eulerAngles = new Vector3(0, v, 0);
        lowerSpine.rotation = transform.rotation * lowerSpine.rotation;
	}
}
