/*
 * Drives a horizontal slider from mouse input. bDrag and eDrag record the pointer x at the start
 * and end of a drag in a and b, and setBg then compares them to spring-tween Slide by lo units
 * with iTween. During the drag, drag moves Slide by speed per second between two local-x limits.
 * Update does nothing.
 */
using UnityEngine;
using System.Collections;

 
public class Menu : MonoBehaviour {
public Transform Slide;
public Camera cam;
public float a,b;
public int lo =50;
public int speed = 25;
public int lft = 1;
		
		public virtual void bDrag(){
		a =Input.mousePosition.x;
		}
		
		public virtual void eDrag(){
		b =Input.mousePosition.x;
		}	
		
		public virtual void Update (){
		}
		
		public virtual void setBg(){
		 // a < b means the pointer ended to the right of where the drag began.
		 if(a < b){
		 if(Slide.transform.localPosition.x > 0){
		 iTween.MoveTo(Slide.gameObject,new Hashtable{{"x",Slide.transform.position.x + lo},{"speed",speed},{"easetype","spring"}});
			}else {
			 
			  // With local x at or below zero, the tween targets world x 0 rather than an offset
			  // from the current position.
			  iTween.MoveTo(Slide.gameObject,new Hashtable{{"x",0},{"speed",speed},{"easetype","spring"}});
			 }
			 }else {
			 iTween.MoveTo(Slide.gameObject,new Hashtable{{"x",Slide.transform.position.x -lo},{"speed",speed},{"easetype","spring"}});
			 }
			
			
		}
		public virtual void drag(){
		// a is reset to the current x after each comparison, so every call compares against the
		// previous call's pointer position, not the drag's start.
		b =Input.mousePosition.x;
		if(a < b){
		a = Input.mousePosition.x;
		// A rightward step is skipped once local x reaches 152, and a leftward step once it
		// reaches -466.
		if(Slide.transform.localPosition.x >= 152){ }else{
      Vector3 pos = Slide.transform.position;
      // With speed 25 and a 0.02 s frame, each call moves Slide 0.5 world units.
      pos.x += speed* Time.deltaTime;
      Slide.transform.position = pos;
		}
		
		}else if(a >= b){
		 a = Input.mousePosition.x;
		 if(Slide.transform.localPosition.x <= -466){}else{
      Vector3 pos = Slide.transform.position;
      pos.x -= speed* Time.deltaTime;
      Slide.transform.position = pos;
		}
		}
		
		}
} //class
