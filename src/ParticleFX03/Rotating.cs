using UnityEngine;

namespace ParticleFX03{
	//The rotation script allows to rotate the model around a desired axis

	//Rotation speed represent the X, Y  and Z axis rotation speed
	//When relative the rotation speed represented is significant to the local axis of the model
	//When not relative, the rotation  speed is significant to the world axis

	public class Rotating : MonoBehaviour {

		public Vector3 rotationSpeed = Vector3.zero;
		public Space relativeTo = Space.Self;


		void Update(){
			transform.Rotate(rotationSpeed * Time.deltaTime, relativeTo);
		}

		/// <summary>
		/// Rotates by rotationSpeed times the given time in one step, independent of the frame
		/// time.
		/// </summary>
		public void ForcedRotation(float time){
			transform.Rotate(rotationSpeed * time, relativeTo);
		}

	}
}//Namespace
