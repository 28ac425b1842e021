using UnityEngine;
using UnityEngine.UI;

public class bgMute : MonoBehaviour {
public Sprite[] SpSwap;
		 /// <summary>
		 /// Only the first BG-tagged source takes bgStat, and only when one exists.
		 /// </summary>
		 public virtual void Awake () {
		 var SceneObj =  GameObject.FindGameObjectsWithTag("BG") ;
		 if(SceneObj.Length >0){
		 if(house.bgStat){   (SceneObj[0].GetComponent(typeof(AudioSource)) as AudioSource).mute = false  ;
		 }else{
		  (SceneObj[0].GetComponent(typeof(AudioSource)) as AudioSource).mute = true;
		 }}
		} 
		
		/// <summary>
		/// Flips bgStat together with the mute of the first BG-tagged source, when one exists.
		/// </summary>
		public virtual void muteSound(){
		 var SceneObj =  GameObject.FindGameObjectsWithTag("BG") ;
		
		 if(house.bgStat){
		  if(SceneObj.Length >0) (SceneObj[0].GetComponent(typeof(AudioSource)) as AudioSource).mute = true;
		  house.bgStat = false;
		 }else{
		  if(SceneObj.Length >0) (SceneObj[0].GetComponent(typeof(AudioSource)) as AudioSource).mute = false;
		   house.bgStat = true;
		 }
		}
		
		// Update is called once per frame
		public virtual void Update () {
		 
		// SpSwap needs two sprites: [0] for music on, [1] for muted.
		if(house.bgStat){ (this.GetComponent(typeof(Image)) as Image).sprite = SpSwap[0]; }else{
		(this.GetComponent(typeof(Image)) as Image).sprite = SpSwap[1] ;}
		
		}
} //class
