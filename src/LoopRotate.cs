/*
 * Spins the object forever about one local axis chosen in the Inspector, using looping iTween
 * rotations with linear easing.
 */
using UnityEngine;

public class LoopRotate : MonoBehaviour {
	 public enum  rotationType{rotate_X,rotate_Y,rotate_Z} ;
	 public rotationType _rotate;
	 public float speed;
	 void Start () {
		
		if(_rotate == rotationType.rotate_X){
			// X and Y turn toward 1080 degrees (three turns) at fixed speeds of 140 and 175
			// degrees per second. Only the Z case uses the speed field.
			iTween.RotateTo(gameObject, iTween.Hash("x",1080f ,"islocal",true,"loopType",iTween.LoopType.loop,"speed",140f,"easeType",iTween.EaseType.linear));
			
		}else if(_rotate == rotationType.rotate_Y){
			iTween.RotateTo(gameObject, iTween.Hash("y",1080f ,"islocal",true,"loopType",iTween.LoopType.loop,"speed",175f,"easeType",iTween.EaseType.linear));
			
		}else if(_rotate == rotationType.rotate_Z){
			// The Z target of 10080 degrees is 28 full turns before the loop restarts.
			iTween.RotateTo(gameObject, iTween.Hash("z",10080f ,"islocal",true,"loopType",iTween.LoopType.loop,"speed",speed,"easeType",iTween.EaseType.linear));
		}
	 }
	 	
		
	
}
