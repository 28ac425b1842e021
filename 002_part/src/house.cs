/*
 * Holds static state and UI helpers that other scripts share across scenes. The two bools are the
 * sound and background-audio flags read by the mute scripts. The int fields and the Sprite and
 * Vector3 arrays keep values alive across scene loads. The helpers switch a UI element's
 * CanvasGroup, Image, RectTransform or AudioSource, tween scale with iTween, test rectangle
 * overlap, and time alpha changes with coroutines.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class house : MonoBehaviour {
/// <summary>
/// MuteSound reads and toggles this flag, and bgMute uses bgStat the same way.
/// </summary>
public static bool musicStat = true;
public static bool bgStat = true;
public static int petNo = 2;
public static int cakeStat = 0;
public static int creamStat = 0;
public static int cCount =0;
public static int hallStat = 0;
public static int ribStat = 0;
public static int bg2Stat = 0;
public static int happyStat = 0;
public static int ite1Stat =0;
public static int ite2Stat =0;
public static int bCount =0;
public static int lb2 =0;
public static int makeStat=0;
public static int lv3Stat=0;
public static int capStat = 0;
public static int dressStat = 0;
public static int beltStat=0;
public static int glassStat = 0;


public static Sprite[] cake = new Sprite[1];
public static Sprite[] cream = new Sprite[1];
/// <summary>
/// cItems and cPos have the same 50-slot length.
/// </summary>
public static Sprite[] cItems = new Sprite[50];
public static Vector3[] cPos = new Vector3[50] ;

public static Sprite[] hBG = new Sprite[1];
public static Sprite[] happy = new Sprite[1];
public static Sprite[] ribbon = new Sprite[1];

public static Sprite[] item1 = new Sprite[1];
public static Sprite[] item2 = new Sprite[1];

public static Sprite[] bItems = new Sprite[50];
public static Vector3[] bPos = new Vector3[50];

public static Sprite[] petColor = new Sprite[1];
public static Sprite[] dress = new Sprite[1];
public static Sprite[] glass = new Sprite[1];
public static Sprite[] belt = new Sprite[1];
public static Sprite[] cap = new Sprite[1];

public static Vector3[] posC = new Vector3[3];

/// <summary>
/// Changes only alpha, so a hidden element can still take clicks.
/// </summary>
public static void Visible(Transform GameObj ,bool mode){
	if(mode){
	 (GameObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).alpha = 1;
	}else {
	 (GameObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).alpha = 0;
	}}
	
	/// <summary>
	/// Changes only interaction and raycast blocking, leaving alpha as it is.
	/// </summary>
	public static void Drag(Transform GameObj ,bool mode){
	if(mode){
	 (GameObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).interactable = true;
	(GameObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).blocksRaycasts = true;
	}else { 
	 (GameObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).interactable = false;
	 (GameObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).blocksRaycasts = false;
	}}
		public static void Enable(Transform GameObj ,bool mode){
	if(mode){
	 (GameObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).alpha = 1;
	 (GameObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).interactable = true;
	(GameObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).blocksRaycasts = true;
	}else {
	 (GameObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).alpha = 0;
	 (GameObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).interactable = false;
	 (GameObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).blocksRaycasts = false;
	}}
	
	public static void EnableG(GameObject GameObj ,bool mode){
	if(mode){
	 (GameObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).alpha = 1;
	 (GameObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).interactable = true;
	(GameObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).blocksRaycasts = true;
	}else {
	 (GameObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).alpha = 0;
	 (GameObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).interactable = false;
	 (GameObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).blocksRaycasts = false;
	}}
	
	public static void changeSprite(Transform GameObj ,Sprite img ){
	 (GameObj.GetComponent(typeof(Image)) as Image).sprite = img;
	}
	
	public static void Animate(Animator anim,string state){
	 (anim.transform.GetComponent(typeof(CanvasGroup)) as CanvasGroup).alpha = 1;
	 // Alpha is raised before the state plays, so a hidden element shows up when the animation
	 // starts.
	 anim.Play(state);}
	 
	 //Collider
	public static int checkHit (Transform Coll , Transform Coll2){
	var halfWidth1 =(Coll.GetComponent(typeof(RectTransform)) as RectTransform).rect.width/2  ;
		var height1 = (Coll.GetComponent(typeof(RectTransform))as RectTransform).rect.height  ;
		var x1 = Coll.transform.localPosition.x ;
		var y1= Coll.transform.localPosition.y ;	
       
	var width2 = (Coll2.GetComponent(typeof(RectTransform)) as RectTransform).rect.width ;
var height2 = (Coll2.GetComponent(typeof(RectTransform)) as RectTransform).rect.height ;
		var x2 = Coll2.transform.localPosition.x ;
		var y2 = Coll2.transform.localPosition.y ;
		
		if(x1 >= x2+width2 || x1+halfWidth1 <= x2 ||  y1 >= y2+height2 || height1+y1 <= y2){
		 return 0;
		 }else {
		 return 1;
		}}
		
		/// <summary>
		/// Works like checkHit but with world positions, and both rectangles use half their width.
		/// </summary>
		public static int checkHit2 (Transform Coll , Transform Coll2){
	var halfWidth1 =(Coll.GetComponent(typeof(RectTransform)) as RectTransform).rect.width/2  ;
		var height1 = (Coll.GetComponent(typeof(RectTransform))as RectTransform).rect.height  ;
		var x1 = Coll.transform.position.x ;
		var y1= Coll.transform.position.y ;	
       
	var halfWidth2 = (Coll2.GetComponent(typeof(RectTransform)) as RectTransform).rect.width/2  ;
var height2 = (Coll2.GetComponent(typeof(RectTransform)) as RectTransform).rect.height ;
		var x2 = Coll2.transform.position.x ;
		var y2 = Coll2.transform.position.y ;
		
		if(x1 >= x2+halfWidth2 || x1+halfWidth1 <= x2 ||  y1 >= y2+height2 || height1+y1 <= y2){
		 return 0;
		 }else {
		 return 1;
		}}
	 
	 /// <summary>
	 /// Hides and locks gm1, then shows and enables gm2.
	 /// </summary>
	 public static void changeTray(GameObject gm1,GameObject gm2){
		(gm1.GetComponent(typeof(CanvasGroup)) as CanvasGroup).alpha = 0;
	 (gm1.GetComponent(typeof(CanvasGroup)) as CanvasGroup).interactable = false;
	 (gm1.GetComponent(typeof(CanvasGroup)) as CanvasGroup).blocksRaycasts = false;
		(gm2.GetComponent(typeof(CanvasGroup)) as CanvasGroup).alpha = 1;
	 (gm2.GetComponent(typeof(CanvasGroup)) as CanvasGroup).interactable = true;
	(gm2.GetComponent(typeof(CanvasGroup)) as CanvasGroup).blocksRaycasts = true;
		}
		
	public static void setSize(Transform obj , Sprite sp	,int si){
		// The scale is an integer. Bounds of 1.28 by 0.64 with si 100 give a size of 128 by 64.
		var widthD = sp.bounds.size.x*si; //เอาความกว้าง* scale
		var heightD = sp.bounds.size.y*si; //เอาความสูง* scale
	   (obj.GetComponent(typeof(RectTransform)) as RectTransform).sizeDelta = new Vector2 ( widthD,heightD);

}

public static void reScale(GameObject obj , float speed){
	 (obj.GetComponent(typeof(RectTransform)) as RectTransform).localScale = new Vector3 (0, 0, 1);

iTween.ScaleTo(obj,new Hashtable{{"x",1},{"y",1},{"speed",speed},{"easetype","spring"}});
}

public static void reScale2(GameObject obj , float speed){
	 (obj.GetComponent(typeof(RectTransform)) as RectTransform).localScale = new Vector3 (1, 1, 1);

iTween.ScaleTo(obj,new Hashtable{{"x",0},{"y",0},{"speed",speed},{"easetype","spring"}});
(obj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).interactable = false;
(obj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).blocksRaycasts = false;
}
	 
	 public static void Sound ( GameObject Obj , bool stat){ //logic ที่มาเสียง
	if(stat){
	 (Obj.GetComponent(typeof(AudioSource)) as AudioSource).Play();
	 }else {
	  (Obj.GetComponent(typeof(AudioSource)) as AudioSource).Stop();

	 }
}	
	
	 public static void alphaDown (Transform Obj , float speed){ //logic fade out
	 (Obj.GetComponent(typeof(Image)) as Image).CrossFadeAlpha(0,speed,true);
	 }
	 
	 	 public static void swapArrow(Transform GameObj,Transform GameObj2){
	  (GameObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).alpha = 0;
	   (GameObj2.GetComponent(typeof(CanvasGroup)) as CanvasGroup).alpha = 1;
	}
	
	/// <summary>
	/// Fills arr[0] to arr[count-1] with the first count children. arr and the child list both need
	/// at least count entries, or indexing throws.
	/// </summary>
	public static void getObject (GameObject bound , Transform[] arr ,int count){
	for(var j =0 ;j<count;j++){
		    arr[j] = bound.transform.GetChild(j);
	}
	}
	
	
	public static void alphaUp (Transform obj , float speed){ //logic fade up
	 (obj.GetComponent(typeof(Image)) as Image).canvasRenderer.SetAlpha(0);//เอา alpha ของ sprite 
		(obj.GetComponent(typeof(Image)) as Image).CrossFadeAlpha (1,speed,true);//fade in
	}
	
	public static void timeHide(Transform obj , float time ){
	(obj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).alpha = 0;
	(obj.GetComponent(typeof(MonoBehaviour)) as MonoBehaviour).StartCoroutine(timeVisi(time,obj));
	}
	 
	 public static IEnumerator timeVisi(float time ,Transform obj){
		yield return new WaitForSeconds (time);
		(obj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).alpha = 1;
	}
	
	/// <summary>
	/// The caller must pass this to StartCoroutine, because calling it alone runs nothing.
	/// </summary>
	public static IEnumerator hideObj(Transform obj , float time ){
		yield return new WaitForSeconds (time);
	(obj.GetComponent(typeof(CanvasGroup)) as CanvasGroup).alpha = 0;
	}
}
