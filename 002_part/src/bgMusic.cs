using UnityEngine;

public class bgMusic : MonoBehaviour {
		// dontdestroyonload music bg
		 public virtual void Awake () {
		 DontDestroyOnLoad(this.gameObject);
		}
		
		// Update is called once per frame
		public virtual void Update () {
		 var obj =  GameObject.FindGameObjectsWithTag("BG") ;
		 // Only the first BG-tagged object found is kept, removing any copy added by a reloaded
		 // scene.
		 if(obj.Length == 1){}else { for(var i = 1 ; i < obj.Length ; i++){ 
		  Destroy(obj[i]);
		 }}
		
		 // Scene index 0 removes the persistent music.
		 if(Application.loadedLevel == 0){
		 		 Destroy(this.gameObject);
		 }
		 
		}
} //class
