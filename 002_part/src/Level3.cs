/*
 * Runs a single-stage cleanup level in which nine items are dragged onto one Hit target before
 * three tool stages run in turn. Reaching nine items enables Btns[0]. Finishing the spray turns
 * off dragging on Btns[0] and enables Btns[1], and finishing the towel does the same for Btns[1]
 * and enables Btns[2]. Finishing the Mob stage disables all three and plays the ending once. ex
 * carries the dragged item's index from dragItem to dropItem, and time holds the active tool's
 * progress from 0 to 1 that drives its slider.
 */
using UnityEngine;
[System.Serializable]
public class Level3 : MonoBehaviour
{

	public Transform[] Items;
	public Camera cam;
	public Transform Hit;
	public Transform[] bItem;
	public Vector3[] iPos;
	public int ex;
	public int count;
	public UnityEngine.UI.Text countTxt;
	public Transform[] hItem;
	public Animator Tray;
	public Transform Icons;
	public Transform[] Btns;
	public Transform Spray;
	public ParticleSystem waterPart;
	public Transform watSlide;
	public Transform watLoader;
	public float time;
	public Transform Towel;
	public Transform Bar;
	public Transform towSlide;
	public Transform towLoader;
	public Transform[] Dust;
	public Transform waterDust;
	public float dTime = 1;
	public Transform Mob;
	public Transform mobSlide;
	public Transform mobLoader;
	public Transform done;
	public int end;
	public Transform waterFull;
	public Transform[] water;
	public ParticleSystem finalSpark;
	public ParticleSystem[] Flower;
	public ParticleSystem Burst;
    public GameObject Rev;
    public GameObject lEnd;
	public void  Start (){
		// The fixed bound requires Items and iPos to hold at least nine entries.
		for (int i= 0; i < 9; i++) {
			iPos[i] =  Items [i].transform.position;
		}
	}
	public void  dragItem ( int no  ){
		ex = no;
		// Depth 100 keeps the dragged item on a plane 100 units in front of cam under the pointer.
		Items [ex].transform.position = 
				cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	public void  dropItem (){
		// Only a return of 1 counts as a hit; anything else sends the item back to its stored
		// start position.
		int hit = house.checkHit (Hit, Items [ex]);
		if (hit == 1) {
			count++;
			house.Enable (Items [ex], false);
			house.Visible (bItem [ex], true);
			if (count <= 9) {
                    Burst.Play();
                    house.Sound(Rev, true);
				countTxt.text = count + " / 9";
				hItem [ex].GetComponent<CanvasGroup>().alpha = 0.2f;
			}
			// Unlike the bar and the other buttons, only Btns[0] is enabled here, which opens the
			// first tool stage.
			if(count == 9){
				house.Visible(Bar,false);
				house.Animate (Tray, "out");
				house.Enable(Btns[0],true);
				house.Visible(Btns[1],true);
				house.Visible(Btns[2],true);
			}
		} else
			Items [ex].transform.position = iPos [ex];
	}
	public void  setSpray (){
		house.Enable (Spray, true);
	}
	public void  bDragspray (){
		waterPart.enableEmission = true;
	}
	public void  dragSpray (){
		if (time < 1) {
			house.Visible(watLoader,true);
			// At 0.002 per drag call the spray needs about 500 calls to fill; the call after time
			// reaches 1 ends the stage.
			time += 0.002f;
		} else {
			waterPart.Stop ();
			house.Enable (Spray, false);
			house.Drag(Btns[0],false);
			house.Enable(Btns[1],true);
			house.Visible(watLoader,false);
		}
		// waterFull's alpha tracks time, so the water layer fades in together with the slider.
		waterFull.GetComponent<CanvasGroup>().alpha = time;
		Vector3 scale = watSlide.transform.localScale;
		scale.x = time;
		watSlide.transform.localScale = scale;
		Spray.transform.position = 
				cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	public void  eDragSpray (){
		waterPart.enableEmission = false;
	}
	public void  setTowel (){
		time = 0;
		house.Enable (Towel, true);
	}
	public void  dragTowel (){
		if (time < 1) {
			float a = Dust [0].GetComponent<CanvasGroup>().alpha;
			float b = Dust [1].GetComponent<CanvasGroup>().alpha;
			float c = Dust [2].GetComponent<CanvasGroup>().alpha;
			float d = Dust [3].GetComponent<CanvasGroup>().alpha;
			float e = Dust [4].GetComponent<CanvasGroup>().alpha;
			float f = Dust [5].GetComponent<CanvasGroup>().alpha;
			float g = Dust [6].GetComponent<CanvasGroup>().alpha;
			float h = Dust [7].GetComponent<CanvasGroup>().alpha;
			float i = Dust [8].GetComponent<CanvasGroup>().alpha;
			float j = Dust [9].GetComponent<CanvasGroup>().alpha;
			float k = Dust [10].GetComponent<CanvasGroup>().alpha;
			// Needs at least 11 Dust entries; a mean alpha of 0.2 gives time 0.8, and the stage
			// ends once every patch is at zero.
			float meanAlpha = (a + b + c + d + e + f + g + h + i + j + k) / 11;
			house.Visible (towLoader, true);
			time = 1 - meanAlpha;
			Vector3 scale = towSlide.transform.localScale;
			scale.x = time;
			towSlide.transform.localScale = scale;
		} else {
			house.Enable (Towel, false);
			house.Drag(Btns[1],false);
			house.Enable(Btns[2],true);
			house.Visible (towLoader, false);
		}
		// water shares the Dust index, so it must be at least as long as Dust; each overlapping
		// call lowers both alphas by 0.02, clearing a full patch in 50 calls.
		for (int i = 0; i<Dust.Length; i++) {
			int hit = house.checkHit (Dust [i], Towel);
			if (hit == 1) {
				water [i].GetComponent<CanvasGroup>().alpha =  water [i].GetComponent<CanvasGroup>().alpha - 0.02f;
				Dust [i].GetComponent<CanvasGroup>().alpha =  Dust [i].GetComponent<CanvasGroup>().alpha - 0.02f;
			}
		}
		Towel.transform.position = 
				cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	public void  setMob (){
		time = 0;
		house.Enable (Mob, true);
	}
	public void  dragMob (){
		if (time < 1) {
			float dirtAlpha = waterDust.GetComponent<CanvasGroup>().alpha;
			house.Visible (mobLoader, true);
			// Progress is the cleared share of the dirt: an alpha of 0.6 gives time 0.4.
			time = 1 - dirtAlpha;
			Vector3 scale = mobSlide.transform.localScale;
			scale.x = time;
			mobSlide.transform.localScale = scale;
		} else {
			house.Enable (Mob, false);
			house.Enable(Btns[0],false);
			house.Enable(Btns[1],false);
			house.Enable(Btns[2],false);
			house.Visible (mobLoader, false);
			if (end == 0) {
				end = 1;
				house.Enable (done, true);
				finalSpark.Play ();
				for (int i = 0; i < Flower.Length; i++) {
					Flower [i].Play ();
				}
                house.Sound(lEnd,true);
			}
		}
		int hit = house.checkHit (waterDust, Mob);
		// Each overlapping call removes 0.002 alpha, so fully opaque dirt needs 500 calls to
		// clear.
		if (hit == 1)
			waterDust.GetComponent<CanvasGroup>().alpha =  waterDust.GetComponent<CanvasGroup>().alpha - 0.002f;
		Mob.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
}
