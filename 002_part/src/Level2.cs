/*
 * Runs a two-stage cleanup level driven by UI drag and click events. Start records the home
 * positions of both item sets, then the first nine items are dragged onto one shared Hit target
 * and counted in count, and reaching nine reveals the tool buttons. Each tool resets time in its
 * set method and advances it on every drag call, and finishing a tool enables the next button, in
 * the order Btns[3], Btns[0], Btns[1]. Finishing the towel starts Set2, which reuses count for the
 * thirteen second-set items; their completion enables Btns[2] for the Mob stage, which plays the
 * ending once.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Level2 : MonoBehaviour
{
	/// <summary>
	/// Items is paired by index with bItem, iPos and hItem, and ex selects the entry in all of
	/// them.
	/// </summary>
	public Transform[] Items;
	public Camera cam;
	public Transform Hit;
	public Transform[] bItem;
	public Vector3[] iPos;
	/// <summary>
	/// Index of the item last dragged or clicked, so a drop only acts on the right item if the drag
	/// call for that item came before it.
	/// </summary>
	public int ex;
	/// <summary>
	/// Shared by both stages, so Set2 must reset it to zero before the thirteen-item stage can
	/// count to its own total.
	/// </summary>
	public int count;
	public UnityEngine.UI.Text countTxt;
	public Transform[] hItem;
	public Animator Tray;
	public Transform[] Btns;
	public Transform Bar;
	public ParticleSystem Burst;
	public GameObject[] Icons;
	public Transform[] Items2;
	public Transform[] Hit2;
	public Transform[] bItem2;
	public Vector3[] iPos2;
	public Transform[] hItem2;
	public Transform ItemsFull;
	public Transform Spray;
	public ParticleSystem waterPart;
	public Transform watSlide;
	public Transform watLoader;
	/// <summary>
	/// Progress of the active tool from 0 to 1; each set method resets it, and it drives the x
	/// scale of that tool's slider.
	/// </summary>
	public float time;
	public Transform Towel;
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
	public Transform dustSlide;
	public Transform dustLoader;
	public Transform Duster;
	public Transform[] Dust2;
	public ParticleSystem dustPart;
	public Transform hint;
	public GameObject Rev;
	public GameObject lEnd;
	public void  Start (){
		// The bounds are fixed, so Items and iPos need at least 9 entries and Items2 and iPos2 at
		// least 13, or Start throws IndexOutOfRangeException.
		for (int i= 0; i < 9; i++) {
			iPos[i] =  Items [i].transform.position;
		}
		for (int i= 0; i < 13; i++) {
			iPos2[i] =  Items2 [i].transform.position;
		}
	}
	public void  closeTray (){
		house.Enable(hint,true);
		house.Animate (Tray, "out");
	}
	public void  openTray (){
		house.Enable(hint,false);
		house.Animate (Tray, "in");
	}
	public void  dragItem ( int no  ){
		ex = no;
		// Converting the pointer at depth 100 places the item on a plane 100 units in front of
		// cam, so it follows the pointer while dragged.
		Items [ex].transform.position = 
				cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	public void  dropItem (){
		// Only a return of 1 counts as a hit; any other value snaps the item back to the home
		// position stored in Start.
		int hit = house.checkHit (Hit, Items [ex]);
		if (hit == 1) {
			count++;
			house.Enable (Items [ex], false);
			house.Visible (bItem [ex], true);
			if (count <= 9) {
				Burst.Play ();
                house.Sound(Rev, true);
				countTxt.text = count + " / 9";
				hItem [ex].GetComponent<CanvasGroup>().alpha = 0.2f;
			}
			// At exactly nine the tray goes out and three buttons are shown, but only Btns[3] is
			// enabled, so it is the first tool stage.
			if(count == 9){
				house.Visible(Bar,false);
				house.Animate (Tray, "out");
				house.Visible(Btns[0],true);
				house.Visible(Btns[1],true);
				house.Visible(Btns[2],true);
				house.Enable(Btns[3],true);
			}
		} else
			Items [ex].transform.position = iPos [ex];
	}
	/// <summary>
	/// Started from dragTowel with 0.4 seconds; resetting count makes dropItem2 and ClickItem2
	/// count from zero toward thirteen.
	/// </summary>
	public IEnumerator  Set2 ( float  time  ){
		yield return new WaitForSeconds (time);
		count = 0;
		house.Animate (Tray, "in");
		house.Visible (ItemsFull, true);
		house.changeTray(Icons[0],Icons[1]);
		for(int i = 0;i<13;i++)
			house.Drag(Items2[i],true);
	}
	public void  dragItem2 ( int no  ){
		ex = no;
		Items2 [ex].transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public void  dropItem2 (){
		// Each second-set item is tested against its own bItem2 target, unlike the first stage's
		// single Hit.
		int hit = house.checkHit (bItem2 [ex], Items2 [ex]);
		if (hit == 1) {
			count++;
			house.Enable (Items2 [ex], false);
			house.Visible (bItem2 [ex], true);
			if (count <= 13) {
                house.Sound(Rev, true);
				hItem2 [ex].GetComponent<CanvasGroup>().alpha = 0.2f;
			}
			if (count == 13) {
				house.Enable(Btns[2],true);
				house.Animate (Tray, "out");
			}
		} else
			Items2 [ex].transform.position = iPos2 [ex];
	}
	
	/// <summary>
	/// Places the item without a hit test but uses the same count and threshold as dropItem2, so
	/// clicks and drops add toward the same thirteen.
	/// </summary>
	public void  ClickItem2 ( int no  ){
		count++;
		ex = no;
		house.Enable (Items2 [ex], false);
		house.Visible (bItem2 [ex], true);
		if (count <= 13) {
            house.Sound(Rev, true);
			hItem2 [ex].GetComponent<CanvasGroup>().alpha = 0.2f;
		}
		if (count == 13) {
			house.Enable(Btns[2],true);
			house.Animate (Tray, "out");
		}
	}
	public void  setSpray (){
		time = 0;
		house.Enable (Spray, true);
	}
	public void  bDragspray (){
		waterPart.enableEmission = true;
	}
	public void  dragSpray (){
		if (time < 1) {
			house.Visible(watLoader,true);
			// Adding 0.002 per call takes about 500 drag calls to reach 1; the first call that
			// finds time at 1 or more stops the water and enables Btns[1].
			time += 0.002f;
		} else {
			waterPart.Stop ();
			house.Enable (Spray, false);
			house.Enable(Btns[0],false);
			house.Enable(Btns[1],true);
			house.Visible(watLoader,false);
		}
		// The alpha follows time, so waterFull fades in as the slider fills.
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
			// Needs at least 11 Dust entries; if all eleven sit at 0.45 the mean is 0.45 and time
			// becomes 0.55.
			float meanAlpha = (a + b + c + d + e + f + g + h + i + j + k) / 11;
			house.Visible (towLoader, true);
			time = 1 - meanAlpha;
			Vector3 scale = towSlide.transform.localScale;
			scale.x = time;
			towSlide.transform.localScale = scale;
		} else {
			house.Enable (Towel, false);
			house.Enable(Btns[1],false);
			// This branch runs once the mean dust alpha reaches zero, since time is 1 minus that
			// mean.
			StartCoroutine(Set2(0.4f));
			house.Visible (towLoader, false);
		}
		// water is indexed with the Dust index, so it needs at least Dust.Length entries; a fully
		// opaque patch clears after 50 overlapping calls at 0.02 each.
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
			// Progress mirrors the remaining dirt: an alpha of 0.3 gives time 0.7.
			time = 1 - dirtAlpha;
			Vector3 scale = mobSlide.transform.localScale;
			scale.x = time;
			mobSlide.transform.localScale = scale;
		} else {
			house.Enable (Mob, false);
			house.Enable(Btns[0],false);
			house.Enable(Btns[1],false);
			house.Enable(Btns[2],false);
			house.Enable(Btns[3],false);
			house.Visible (mobLoader, false);
			// The end flag keeps the done panel, sparks, flowers and end sound from firing again on later
			// drag calls.
			if (end == 0) {
				end = 1;
				house.Enable (done, true);
				finalSpark.Play ();
				for (int i = 0; i < Flower.Length; i++) {
					Flower [i].Play ();
				}
				house.Sound (lEnd, true);
			}
		}
		int hit = house.checkHit (waterDust, Mob);
		if (hit == 1)
			waterDust.GetComponent<CanvasGroup>().alpha =  waterDust.GetComponent<CanvasGroup>().alpha - 0.002f;
		Mob.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	public void  setDuster (){
		time = 0;
		house.Enable (Duster, true);
	}
	public void  dragDuster (){
		if (time < 1) {
			float a = Dust2 [0].GetComponent<CanvasGroup>().alpha;
			float b = Dust2 [1].GetComponent<CanvasGroup>().alpha;
			float c = Dust2 [2].GetComponent<CanvasGroup>().alpha;
			float d = Dust2 [3].GetComponent<CanvasGroup>().alpha;
			float e = Dust2 [4].GetComponent<CanvasGroup>().alpha;
			// Needs at least five Dust2 entries; progress is 1 minus their mean alpha, as in
			// dragTowel.
			float meanAlpha = (a + b + c + d + e) / 5;
			house.Visible (dustLoader, true);
			time = 1 - meanAlpha;
			Vector3 scale = dustSlide.transform.localScale;
			scale.x = time;
			dustSlide.transform.localScale = scale;
		} else {
			house.Enable (Duster, false);
            // Finishing this stage hands over from Btns[3] to Btns[0], the next step in the button
            // chain.
            house.Enable(Btns[0], true);
            house.Enable(Btns[3], false);
			house.Visible (dustLoader, false);
		}
		for (int i = 0; i<Dust2.Length; i++) {
			int hit = house.checkHit (Dust2 [i], Duster);
			if (hit == 1) {
				// A particle is emitted only while the patch still has some alpha, so wiping an
				// already cleared patch gives no particles.
				if (Dust2 [i].GetComponent<CanvasGroup>().alpha > 0)
					dustPart.Emit (1);
				Dust2 [i].GetComponent<CanvasGroup>().alpha =  Dust2 [i].GetComponent<CanvasGroup>().alpha - 0.02f;
			}
		}
		Duster.transform.position = 
				cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
}
