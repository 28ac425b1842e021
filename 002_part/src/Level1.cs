/*
 * Runs a three-stage cleaning level. First, nine Items are dragged onto Hit and tallied in
 * countTxt, and the ninth hit plays the tray's "out" animation and enables Icons. The Spray, Towel
 * and Mob stages then each fill a progress slider through the shared time field, which setTowel
 * and setMob reset to 0. Spray progress grows with each drag call, while towel and mob progress
 * are read back from dust alpha. Finishing the mob stage turns off all three buttons and plays the
 * finale once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


[Serializable]
public class Level1 : MonoBehaviour
{
  public Transform[] Items;
  
  public Camera cam;
  
  public Transform Hit;
  public Transform[] bItem;
  /// <summary>
  /// Start positions of the nine Items, used to snap a missed drop back.
  /// </summary>
  public Vector3[] iPos;
  /// <summary>
  /// Index of the item being dragged; dragItem sets it and dropItem reads it.
  /// </summary>
  public int ex;
  
  public int count;
  public Text countTxt;
  public Transform[] hItem;
  public Animator Tray;
  
  public Transform Icons;
  public Transform[] Btns;
  
  public Transform Spray;
  public ParticleSystem waterPart;
  public Transform watSlide;
  public Transform watLoader;
  
  
  /// <summary>
  /// Stage progress from 0 to 1, shared by spray, towel and mob, and also used as the slider's x
  /// scale.
  /// </summary>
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
  /// <summary>
  /// Set to 1 when the finale plays, so later dragMob calls that still take the time &gt;= 1 branch
  /// skip it.
  /// </summary>
  public int end;
  
  public Transform waterFull;
  public Transform[] water;
  public ParticleSystem finalSpark;
  public ParticleSystem[] Flower;
  public ParticleSystem Burst;
  
  public GameObject Rev;
  public GameObject lEnd;
	
  public void Start()
  {
    // The count of 9 is fixed, so Items and iPos need at least nine entries.
    for(var a = 0;a < 9;a++)
    {
       iPos[a] = Items[a].transform.position;
    }
   
  }
  
  public void dragItem(int no)
  {
    ex = no;
    Items[ex].transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,100));  
  }
  
  public void dropItem()
  {    
    var dCheck = house.checkHit(Hit,Items[ex]);
    if(dCheck == 1)
    {
      count++;
      house.Enable(Items[ex],false);
      house.Visible(bItem[ex],true);
      // Feedback runs only up to nine; a count above nine still disables the item but skips the
      // burst and the text.
      if(count <= 9)
      {
      Burst.Play();
      house.Sound(Rev,true);
      countTxt.text = count +" / 9";
      hItem[ex].GetComponent<CanvasGroup>().alpha = 0.2f;
      }
      if(count == 9)
      {
        house.Visible(Bar,false);
        house.Animate(Tray,"out");
        house.Enable(Icons,true);
      }
      
    }
    else
    {
      Items[ex].transform.position = iPos[ex];
    }
    
  }
  
  public void setSpray()
  {
    house.Enable(Spray,true);
  }
  
  public void bDragspray()
  {
    waterPart.enableEmission = true;
  }
  
  public void dragSpray()
  {
    if(time >= 1)
    {
      waterPart.Stop();
      house.Enable(Spray,false);
      house.Drag(Btns[0],false);
      house.Enable(Btns[1],true);
      house.Visible(watLoader,false);
      
    }
    else
    {
      house.Visible(watLoader,true);
      // Progress grows by 0.002 per drag call, so filling from 0 takes about 500 calls. Nothing
      // here resets time, so the spray starts from its serialized value.
      time = time + 0.002f;
    }
    waterFull.GetComponent<CanvasGroup>().alpha = time;
    Vector3 watScale = watSlide.transform.localScale;
    watScale.x = time;
    watSlide.transform.localScale = watScale;
    
    Spray.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,100));  
  
    
  }
  
  public void eDragSpray()
  {
    waterPart.enableEmission = false;
    
  }
  
  public void setTowel()
  {
    time = 0;
    house.Enable(Towel,true);
  }
  
  public void dragTowel()
  {
    if(time >= 1)
    {
      house.Enable(Towel,false);
      house.Drag(Btns[1],false);
      house.Enable(Btns[2],true);
      house.Visible(towLoader,false);
      
    }
    else
    {
     var a1 = Dust[0].GetComponent<CanvasGroup>().alpha;
     var a2 = Dust[1].GetComponent<CanvasGroup>().alpha;
     var a3 = Dust[2].GetComponent<CanvasGroup>().alpha;
     var a4 = Dust[3].GetComponent<CanvasGroup>().alpha;
     var a5 = Dust[4].GetComponent<CanvasGroup>().alpha;
     var a6 = Dust[5].GetComponent<CanvasGroup>().alpha;
     var a7 = Dust[6].GetComponent<CanvasGroup>().alpha;
     var a8 = Dust[7].GetComponent<CanvasGroup>().alpha;
     var a9 = Dust[8].GetComponent<CanvasGroup>().alpha;
     var a10 = Dust[9].GetComponent<CanvasGroup>().alpha;
     
     // Progress is the cleaned share: if the ten dust alphas average 0.3, time becomes 0.7 and the
     // slider is 70 percent wide. Only Dust[0] through Dust[9] count toward it.
     var meanAlpha = (a1 + a2 + a3 + a4 + a5 + a6 + a7 + a8 + a9 + a10)/10;
      
     house.Visible(towLoader,true);
     time = 1 - meanAlpha;
    
    Vector3 towScale = towSlide.transform.localScale;
    towScale.x = time;
    towSlide.transform.localScale = towScale;

   }
  
  // Each Dust entry under the towel loses 0.02 alpha per call, along with its matching water
  // entry, so water needs as many entries as Dust. This runs after progress is read, so the slider
  // shows the previous call's state.
  for(var a = 0;a < Dust.Length;a++)
  {
  var hit = house.checkHit(Dust[a],Towel);
  if(hit == 1)
  {
   water[a].GetComponent<CanvasGroup>().alpha = water[a].GetComponent<CanvasGroup>().alpha - 0.02f;  
   Dust[a].GetComponent<CanvasGroup>().alpha = Dust[a].GetComponent<CanvasGroup>().alpha - 0.02f;   
   }
  }
   Towel.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,100));
  }

  public void setMob()
  {
    time = 0;
    house.Enable(Mob,true);
  }
  
  public void dragMob()
  {
    if(time >= 1)
    {
      
      house.Enable(Mob,false);
      house.Enable(Btns[0],false);
      house.Enable(Btns[1],false);
      house.Enable(Btns[2],false);
      house.Visible(mobLoader,false);
      
      if(end == 0)
      {
        end = 1;
        house.Enable(done,true);
        finalSpark.Play();
      for(var a = 0;a < Flower.Length;a++)
      {
        Flower[a].Play();
      }
      house.Sound(lEnd,true);
      }
      
      
    }
    else
    {
     var dirtAlpha = waterDust.GetComponent<CanvasGroup>().alpha;
     
      
     house.Visible(mobLoader,true);
     // As with the towel, progress is 1 minus the remaining waterDust alpha; at alpha 0.25 the
     // slider is 0.75 wide.
     time = 1 - dirtAlpha;
    
    Vector3 mobScale = mobSlide.transform.localScale;
    mobScale.x = time;
    mobSlide.transform.localScale = mobScale;

   }
  
  var hit = house.checkHit(waterDust,Mob);
  // The loss is 0.002 per overlapping call, so clearing from full alpha takes about 500 calls.
  if(hit == 1)  waterDust.GetComponent<CanvasGroup>().alpha = waterDust.GetComponent<CanvasGroup>().alpha - 0.002f;  
   
  
   Mob.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,100)); 

  }
  
}
