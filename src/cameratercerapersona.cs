/*
 * Follow camera moved by a CharacterController. It always faces target, speeds up forward when it
 * is too far away, and slows to a stop otherwise.
 */
using UnityEngine;

[System.Serializable]
public class cameratercerapersona : MonoBehaviour
{
		public GameObject target ;
		public float maxDist;
		public float minDist;
		public float speed;
		private float acc;
    public cameratercerapersona()
    {
        maxDist = 20f;
        minDist = 10f;
        speed = 6f;
    }
    public virtual void LateUpdate()
    {
		// A stopped camera (acc 0) only starts moving once it is farther than maxDist. A moving
		// one keeps closing in until it is within minDist. At 15 units a stopped camera stays
		// where it is, while a moving one keeps approaching.
		int curDist = 0;
		if( acc == 0) curDist=(int)(maxDist);
		else curDist=(int)(minDist);
		transform.LookAt (target.transform);
		float distancia = Vector3.Distance(transform.position, target.transform.position);
		if (distancia > curDist)
			acc = Mathf.Min(acc + 2, speed);
		else
			acc = Mathf.Max(acc - 2, 0);
		if (acc > 0) {
			Vector3 forward = transform.TransformDirection(new Vector3(0, 0,acc*Time.deltaTime));
	    	CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
			controller.Move(forward);
		}   
    }
    public virtual void Main()
    {
    }
}
