/*
 * Drives a two-pass laundry sequence through door clicks and item drags. openDoor branches on fn
 * (which pass) and step (door open or closed), and each branch switches which objects house.Drag
 * and the Arrow hints point at next. In pass 0, items move from bBItem onto Hit1 through the
 * shared dummy until count reaches 12. onMachine then starts runMachine, which resets count and
 * sets fn to 1. Pass 1 repeats the drag from fAItem onto Hit2, and closing the door afterwards
 * calls endGame.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class D1 : MonoBehaviour
{
    public Camera cam;
    
    public Transform Door;
    public Sprite[] doorSp;
    /// <summary>
    /// Door state for openDoor: 0 means the next call opens it with doorSp[1], and 1 means it
    /// closes with doorSp[0].
    /// </summary>
    public int step;
    
    public Transform dummy;
    public Transform[] bBItem;
    /// <summary>
    /// Both the index of the next item and the number already placed; it runs from 0 to 12 in each
    /// pass, so bBItem, fBItem, fAItem and aBItem need 12 entries each.
    /// </summary>
    public int count;
    /// <summary>
    /// Rest position of dummy, captured in bDrag and restored after every drop, hit or miss.
    /// </summary>
    public Vector3 dPos;
    
    public Transform Basket;
    public Transform bWash;
    public Transform[] fBItem;
    public Transform Hit1;
    
    public Transform mBtn;
    /// <summary>
    /// Pass selector: 0 before the machine runs, and runMachine sets it to 1.
    /// </summary>
    public int fn;
    
    public Transform dBtn;
    public Transform[] aBItem;
    public Transform[] fAItem;
    public Transform Hit2;
    public Transform aWash;
    
    public Transform done;
    public ParticleSystem finalSpark;
    public ParticleSystem[] Flower;
    public ParticleSystem Burst;
    
    
    public Transform[] Arrow;
    
    public GameObject Rev;
    public GameObject lEnd;
    public GameObject Pick;
    
    
    
    
    public void Start()
    {
      house.Drag(Door,true);
    }
    
    public void openDoor()
    {
      if(fn == 0)
      {
        
        if(step == 0)
        {
          house.Visible(Arrow[0],false);
          house.Visible(Arrow[1],true);
          house.Drag(Door,false);
          house.Drag(Basket,true);
          house.Visible(bWash,true);
          house.changeSprite(Door,doorSp[1]);
          step = 1;
        }
        
        else
        {
          // Closing after pass 0 passes input to mBtn, so onMachine comes next.
          step = 0;
          house.Visible(Arrow[2],false);
          house.Visible(Arrow[3],true);
          house.Drag(Door,false);
          house.Drag(mBtn,true);
          house.changeSprite(Door,doorSp[0]);
        }
      }
        
      else
      {
                  
        if(step == 0)
        {
          house.Visible(Arrow[4],false);
          house.Visible(Arrow[5],true);
          house.Drag(Door,false);
          house.Drag(dBtn,true);
          house.changeSprite(Door,doorSp[1]);
          step = 1;
        }
        
        else
        {
          step = 0;
          house.Visible(Arrow[2],false);
          house.Drag(Door,false);
          house.changeSprite(Door,doorSp[0]);
          endGame();
      
        }
        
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
    /// Turns off mBtn and fades in aWash, then waits in runMachine before pass 1 can start.
    /// </summary>
    public void onMachine()
    {
      house.Enable(mBtn,false);
      house.Sound(Pick,true);
      house.Visible(Arrow[3],false);
      house.Visible(aWash,true);
      house.alphaUp(aWash,1.0f);
      StartCoroutine(runMachine(5.0f));
    }
    
    public IEnumerator runMachine(float time)
    {
      yield return new WaitForSeconds(time);
      house.Visible(Arrow[4],true);
      house.Visible(bWash,false);
      house.Enable(Door,true);
      // Pass 1 indexes fAItem and aBItem from 0 and reuses the 12 threshold, so this reset is
      // needed; without it dragItem2 would start at index 12.
      count = 0;
      fn = 1;
    }
    
   
    
    public void bDrag()
    {
      house.Visible(Arrow[1],false);
      // dummy stands in for whichever item is dragged, so its rest position is saved before it
      // moves.
      dPos = dummy.transform.position;
  }
    
    public void dragItem()
    {
      
      house.Visible(bBItem[count],false);
      // The dummy takes the current item's sprite while the original is hidden, so the pile
      // appears to lose that item.
      house.changeSprite(dummy,((Image)bBItem[count].GetComponent(typeof(Image))).sprite);
      // ScreenToWorldPoint with z 100 puts the dummy under the pointer, 100 units in front of the
      // camera.
      dummy.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,100));  
  }
    
    public void dropItem()
    {
      
      
      var dCheck = house.checkHit(Hit1,dummy);
      if(dCheck == 1)
      {
        house.Sound(Rev,true);
        house.Visible(fBItem[count],true);
        // Only a hit advances count. For example, after a miss at count 3, bBItem[3] is shown
        // again and is the next item.
        count++;
      }
      
      else
      {
        house.Visible(bBItem[count],true);
      }
      dummy.transform.position = dPos;
      
      // The twelfth hit (count 11 to 12) makes the door draggable again for closing and stops
      // basket dragging.
      if(count == 12)
      {
        house.Visible(Arrow[2],true);
        house.Drag(Door,true);
        house.Drag(Basket,false);
        
      }
  }
    
    public void dragItem2()
    {
      house.Visible(Arrow[5],false);
      house.Visible(fAItem[count],false);
      house.changeSprite(dummy,((Image)fAItem[count].GetComponent(typeof(Image))).sprite);
      dummy.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,100));  
    }
    
    public void dropItem2()
    {
      
      
      var dCheck = house.checkHit(Hit2,dummy);
      if(dCheck == 1)
      {
        house.Sound(Rev,true);
        house.Visible(aBItem[count],true);
        count++;
      }
      
      else
      {
        house.Visible(fAItem[count],true);
      }
      dummy.transform.position = dPos;
      
      // After twelve hits on Hit2, dBtn dragging stops and the door becomes draggable for the
      // final close.
      if(count == 12)
      {
        house.Visible(Arrow[2],true);
        house.Drag(Door,true);
        house.Drag(dBtn,false);
        
      }
  }
	
}
