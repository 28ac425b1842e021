/*
 * Runs a twelve-item washing loop: each item is dragged from the basket onto a wash area, wiped
 * dry with a tissue, then dragged to its own shelf slot. The count field indexes every per-item
 * array and advances only when a plate lands on sItem[count], and the twelfth placement calls
 * endGame. Drag permission passes from Basket to Tis to Plate and back to Basket, so one stage is
 * draggable at a time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Level5 : MonoBehaviour
{
    public Transform[] bItem;
    public Transform Plate;
    public Sprite[] bWashSp;
    public Transform Water;
    public Sprite[] waterSp;
    public Transform Hit;
    public Transform Basket;
    /// <summary>
    /// Home position saved by bDrag for the dummy and by bDrag3 for the plate; whichever begin-drag
    /// handler ran last decides where the next drop returns its object.
    /// </summary>
    public Vector3 dPos;
    public Transform dummy;
    /// <summary>
    /// Index of the current item in bItem, bWashSp, waterSp and sItem; these arrays need at least
    /// 12 entries.
    /// </summary>
    public int count;
    public Camera cam;
    public Transform dummy2;
    public Transform Tis;
    public Sprite[] tisSp;
    public Transform FullItem;
    public Transform[] sItem;
    public Transform done;
    public ParticleSystem finalSpark;
    public ParticleSystem[] Flower;
    public Transform[] Arrow;
    /// <summary>
    /// Becomes 1 after the first plate is shelved, so the plate hint arrow appears only for the
    /// first item.
    /// </summary>
    public int set1;
    public GameObject Rev;
    public GameObject lEnd;
    public GameObject Pick;

    public virtual void Start()
    {
        house.Drag(Basket, true);
    }

    public virtual void bDrag()
    {
        dPos = dummy.transform.position;
    }

    public virtual void dragItem()
    {
        house.Visible(Arrow[0], false);
        house.Visible(bItem[count], false);
        // The dummy takes the current item's sprite and stands in for it during the drag; the real
        // bItem entry is hidden and is shown again only on a miss.
        house.changeSprite(dummy, bItem[count].GetComponent<Image>().sprite);
        dummy.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
    }

    public virtual void dropItem()
    {
        int hit = house.checkHit(Hit, dummy);
        if (hit == 1)
        {
            house.Sound(Pick, true);
            house.Visible(Plate, true);
            house.Visible(Water, true);
            house.changeSprite(Plate, bWashSp[count]);
            house.changeSprite(Water, waterSp[count]);
            house.Drag(Basket, false);
            house.Drag(Tis, true);
            house.Visible(Arrow[1], true);
        }
        else
        {
            house.Visible(bItem[count], true);
        }
        // Runs on hit and miss alike, so the dummy goes back to the position saved in bDrag.
        dummy.transform.position = dPos;
    }

    public virtual void dragItem2()
    {
        house.Visible(Arrow[1], false);
        house.Visible(dummy2, true);
        dummy2.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
        // Each drag event over the water lowers its alpha by 0.005, so an opaque layer takes about
        // 200 events. The tissue sprite follows the alpha read before the decrease: for example,
        // 0.75 selects tisSp[2]. A value exactly on a boundary, such as 0.6, matches no band and
        // keeps the previous sprite.
        int hit = house.checkHit(dummy2, Water);
        if (hit == 1)
        {
            float a = Water.GetComponent<CanvasGroup>().alpha;
            Water.GetComponent<CanvasGroup>().alpha = Water.GetComponent<CanvasGroup>().alpha - 0.005f;
            if (a > 0.9f && a < 1)
            {
                house.changeSprite(dummy2, tisSp[1]);
            }
            else if (a > 0.6f && a < 0.9f)
            {
                house.changeSprite(dummy2, tisSp[2]);
            }
            else if (a > 0.4f && a < 0.6f)
            {
                house.changeSprite(dummy2, tisSp[3]);
            }
            else if (a > 0.2f && a < 0.4f)
            {
                house.changeSprite(dummy2, tisSp[4]);
            }
            else if (a > 0 && a < 0.2f)
            {
                house.changeSprite(dummy2, tisSp[5]);
            }
        }
        // Once the water is gone the plate becomes draggable; this check also runs on every later
        // drag call.
        if (Water.GetComponent<CanvasGroup>().alpha <= 0)
        {
            house.Drag(Plate, true);
            house.Enable(dummy2, false);
            if (set1 == 0)
            {
                house.Visible(Arrow[2], true);
            }
            house.Visible(FullItem, true);
        }
    }

    public virtual void dropItem2()
    {
        house.Enable(dummy2, false);
    }

    public virtual void bDrag3()
    {
        dPos = Plate.transform.position;
    }

    public virtual void dragItem3()
    {
        house.Visible(Arrow[2], false);
        Plate.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
    }

    public virtual void dropItem3()
    {
        // Each plate has one fixed slot, sItem[count]; a hit restores the plate to dPos, lets the
        // basket be dragged again and advances count.
        int hit = house.checkHit(sItem[count], Plate);
        if (hit == 1)
        {
            house.Enable(Plate, false);
            house.Sound(Rev, true);
            Plate.transform.position = dPos;
            house.Visible(sItem[count], true);
            house.Drag(Basket, true);
            house.Visible(Arrow[0], true);
            set1 = 1;
            count++;
        }
        else
        {
            Plate.transform.position = dPos;
        }
        // Checked after both hit and miss, so the twelfth successful placement ends the round at
        // once.
        if (count == 12)
        {
            house.Visible(Arrow[0], false);
            house.Drag(Basket, false);
            endGame();
        }
    }

    public virtual void endGame()
    {
        house.Enable(done, true);
        finalSpark.Play();
        for (int i = 0; i < Flower.Length; i++)
        {
            Flower[i].Play();
        }
        house.Sound(lEnd, true);
    }
}
