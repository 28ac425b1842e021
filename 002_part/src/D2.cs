/*
 * Runs a wash cycle twelve times, one item per cycle, with count choosing the item and its
 * sprites. In each cycle, dropItem puts bItem[count] on Hit1 and shows bWash and Dust. dropShampo
 * then releases Shampo on Hit1, and dragBrush rubs dBrush over dHit until Dust fades to 0. onValve
 * is clicked twice to start and stop the water, and offWater re-enables the valve between the
 * clicks. Last, dropItem2 moves bWash onto Hit2 and advances count. bDrag, bDrag2 and bDrag4 save
 * a start position in the shared dPos, and the matching drop restores it.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class D2 : MonoBehaviour
{
    public Camera cam;
    
    public Transform dummy;
    public Transform[] bItem;
    /// <summary>
    /// Cycle index from 0 to 12. It selects entries in bItem, bWashSp, dustSp, waterSp and aItem,
    /// so each needs 12. Only dropItem2 advances it.
    /// </summary>
    public int count;
        public Vector3 dPos;
    
    public Transform bWash;
    public Sprite[] bWashSp;
    
    public Transform Dust;
    public Sprite[] dustSp;
    
    public Transform Hit1;
    public Transform Basket;
    
    public Transform Shampo;
    public Animator shampoAni;
    public Transform Brush;
    public Transform dBrush;
    public Transform dHit;
    /// <summary>
    /// Valve state for onValve: 0 turns the water on, and 1 turns it off.
    /// </summary>
    public int step;
    
    public ParticleSystem waterPart;
    
    public Transform valve;
    
    
    public Transform Hit2;
    
    
    public Transform[] aItem;
    
    
    
    public Transform water;
    public Sprite[] waterSp;
    
    public ParticleSystem bubb;
    
    public Transform done;
    public ParticleSystem finalSpark;
    public ParticleSystem[] Flower;
       
    
    public Transform[] Arrow;
    
    public GameObject Rev;
    public GameObject lEnd;
    public GameObject Pick;
    public GameObject wat;
    
  
    public void Start()
    {
      house.Drag(Basket,true);
    }
    
    public void onValve()
    {
      if(step == 0)
      {
        // First click: the water starts, and valve dragging stays off until offWater enables it
        // after 3 seconds, the same time water takes to fade in.
        step = 1;
        house.Sound(Pick,true);
        house.Sound(wat,true);
        house.Visible(Arrow[3],false);
        house.Drag(valve,false);
        waterPart.enableEmission = true;
        StartCoroutine(offWater(3.0f)); 
        house.Visible(water,true);
        house.alphaUp(water,3.0f);
      }
      else
      {
        // Second click stops the water and makes bWash draggable toward Hit2.
        step = 0;
        house.Sound(wat,false);
        house.Sound(Pick,true);
        house.Visible(Arrow[4],false);
        house.Visible(Arrow[5],true);
        house.Drag(bWash,true);
        house.Drag(valve,false);
        waterPart.enableEmission = false;
      }
      
    
    }
    
    public void bDrag()
    {
      
    dPos = dummy.transform.position;
    }
    
    public void dragItem()
    {
      house.Visible(Arrow[0],false);
      house.Visible(bItem[count],false);
      house.changeSprite(dummy,((Image)bItem[count].GetComponent(typeof(Image))).sprite);
      dummy.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,100));  
  }
    
    public void dropItem()
    {
     var dCheck = house.checkHit(Hit1,dummy);
      if(dCheck == 1)
      {
        house.Sound(Pick,true);
        house.Visible(bWash,true);
        house.Visible(Dust,true);
        // All three sprite arrays use the same count, so cycle 5 uses bWashSp[5], dustSp[5] and
        // waterSp[5].
        house.changeSprite(bWash,bWashSp[count]);
        house.changeSprite(Dust,dustSp[count]);
        house.changeSprite(water,waterSp[count]);
        house.Drag(Basket,false);
        house.Drag(Shampo,true);
       
        
        house.Visible(Arrow[1],true);
      }
      
      else
      {
        house.Visible(bItem[count],true);
      }
      dummy.transform.position = dPos;
    }
    
    public void bDrag2()
    {
      dPos = Shampo.transform.position;
    }
    
    public void dragShampo()
    {
      house.Visible(Arrow[1],false);
      Shampo.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,100));  
    }
    
    public void dropShampo()
    {
      var dCheck = house.checkHit(Hit1,Shampo);
      if(dCheck == 1)
      {
        house.Sound(Pick,true);
        // Even on a hit the bottle snaps back first; it is hidden after 0.5 seconds while the drop
        // animation plays.
        Shampo.transform.position = dPos;
        house.timeHide(Shampo,0.5f);
        house.Animate(shampoAni,"drop");
        house.Drag(Shampo,false);
        house.Drag(Brush,true);
        house.timeHide(Arrow[2],0.5f);
        
      }
      
      else
      {
        Shampo.transform.position = dPos;
      }
    }
    
    
    
    public void bDrag3()
    {
      dPos = Brush.transform.position;
    }
    
    
    public void dragBrush()
    {
      house.Visible(Arrow[2],false);
      // During the drag the visible Brush is swapped for dBrush, and dropBrush swaps them back.
      house.Visible(Brush,false);
      house.Visible(dBrush,true);
      dBrush.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,100)); 
      var cCheck = house.checkHit(dHit,dBrush);
      if(cCheck == 1)
      {
        // Each drag call over dHit removes 0.005 alpha from Dust and from the shampoo layer, so
        // going from 1 to 0 takes about 200 such calls.
        bubb.Emit(1);
        Dust.GetComponent<CanvasGroup>().alpha = Dust.GetComponent<CanvasGroup>().alpha - 0.005f;
        shampoAni.GetComponent<CanvasGroup>().alpha = shampoAni.GetComponent<CanvasGroup>().alpha - 0.005f;
      }
      
      // The same completion block is in dropBrush; keep the two in step when either changes.
      if(Dust.GetComponent<CanvasGroup>().alpha <= 0)
      {
        house.Visible(Brush,true);
        house.Drag(Brush,false);
        house.Visible(dBrush,false); 
        house.Drag(valve,true);
        house.Visible(Arrow[3],true);
      }
    }
    
    public void dropBrush()
    {
      if(Dust.GetComponent<CanvasGroup>().alpha <= 0)
      {
        house.Visible(Brush,true);
        house.Drag(Brush,false);
        house.Visible(dBrush,false); 
        house.Drag(valve,true);
        house.Visible(Arrow[3],true);
      }
      else
      {
        house.Visible(Brush,true);
        house.Visible(dBrush,false);
      }
    }
    
    
    
    public void bDrag4()
    {
      dPos = bWash.transform.position;
    }
    
    public void dragItem2()
    {
      house.Visible(Arrow[5],false);
      bWash.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,100));

    }
    
    public void dropItem2()
    {
      
      
      var dCheck = house.checkHit(Hit2,bWash);
      if(dCheck == 1)
      {
    house.Sound(Rev,true);    
    // bWash is disabled and sent back to dPos, and Arrow[0] then points the next cycle back to the
    // Basket.
    house.Enable(bWash,false);
        bWash.transform.position = dPos;
        house.Visible(water,false);
        house.Visible(aItem[count],true);
        house.Drag(Basket,true);
       
        // count changes only here, once the washed item lands on Hit2; for example, the twelfth
        // success takes it from 11 to 12.
        count++;
     
        house.Visible(Arrow[0],true);
        
      }
      
      else
      {
        bWash.transform.position = dPos;
      }
      
      // After twelve cycles the basket is locked and endGame runs. This check sits outside the hit
      // branch, but only a hit changes count.
      if(count == 12)
      {
        house.Drag(Basket,false);
        endGame();
      }
    }
    
    public void endGame()
    {
      house.Enable(done,true);
      finalSpark.Play();
      for(var a = 0;a < Flower.Length;a++)
      {
        Flower[a].Play();
      }
      house.Sound(lEnd,true);
       
    }
    
    /// <summary>
    /// Enables the valve again after the delay, so the second onValve click can stop the water.
    /// </summary>
    public IEnumerator offWater(float time)
    {
      yield return new WaitForSeconds(time);
      house.Drag(valve,true);
      house.Visible(Arrow[4],true);
     
    }
    
}
