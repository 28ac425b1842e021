/*
 * Keeps every Music-tagged AudioSource in line with the shared flag house.musicStat. Awake applies
 * the flag when the object starts. muteSound flips both the flag and the sources. Update shows
 * SpSwap[0] while music is on and SpSwap[1] while it is off, so SpSwap needs at least two sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteSound : MonoBehaviour {
public Sprite[] SpSwap;
		 public virtual void Awake () { //เริ่มต้น
		 var SceneObj =  GameObject.FindGameObjectsWithTag("Music") ;
		 
		 if(house.musicStat){ 
		 for(var i = 0 ; i < SceneObj.Length ; i++){ 
		  (SceneObj[i].GetComponent(typeof(AudioSource)) as AudioSource).mute = false  ;
		 } }else{ 
		 for(var x = 0 ; x < SceneObj.Length ; x++){ 
		  (SceneObj[x].GetComponent(typeof(AudioSource)) as AudioSource).mute = true  ;
		 }}
		}
		public virtual void muteSound(){
		 var SceneObj =  GameObject.FindGameObjectsWithTag("Music") ;
		
		 if(house.musicStat){
	 for(var i = 0 ; i < SceneObj.Length ; i++){ 
		  (SceneObj[i].GetComponent(typeof(AudioSource)) as AudioSource).mute = true;
		  // The flag is set inside the loop, so it stays unchanged when no Music-tagged object
		  // exists.
		  house.musicStat = false;
		 }
		  }else{ 
		 for(var x = 0 ; x < SceneObj.Length ; x++){ 
		  (SceneObj[x].GetComponent(typeof(AudioSource)) as AudioSource).mute = false;
		   house.musicStat = true;
		 }
		  }
		}
		
		// Update is called once per frame
		public virtual void Update () {
		 
		// The sprite is set every frame, so it also follows changes to musicStat made by other
		// scripts.
		if(house.musicStat){ (this.GetComponent(typeof(Image)) as Image).sprite = SpSwap[0]; }else{
		(this.GetComponent(typeof(Image)) as Image).sprite = SpSwap[1] ;}
		
		}
} //class
