/*
 * Runs a two-round drag-and-drop sorting task, then a spray step and a towel step. The first round
 * moves six Items onto Hit. Set2 then opens a second round of twelve Items2 onto Hit2, and both
 * rounds count in the shared count field. Finishing the second round makes the buttons for
 * setSpray/dragSpray available; dragSpray fills the shared time field to 1, and setTowel/dragTowel
 * reset time and rebuild it from the dust that remains. A drag handler must run before its drop
 * handler, because it records the dragged index in ex.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Level4 : MonoBehaviour
{
    /// <summary>
    /// Items, bItem, hItem and iPos are matched by index: a dropped item's index selects its placed
    /// copy, its faded hint and its home position.
    /// </summary>
    public Transform[] Items;
    public Transform[] bItem;
    public Transform[] hItem;
    public Vector3[] iPos;
    /// <summary>
    /// Index of the item last passed to dragItem or dragItem2; the matching drop handler reads it,
    /// so both rounds share it.
    /// </summary>
    public int ex;
    public Camera cam;
    public Transform Hit;
    /// <summary>
    /// Successful drops; it counts to 6 in the first round, then Set2 resets it to 0 for the second
    /// round of 12.
    /// </summary>
    public int count;
    public Text countTxt;
    public Animator Tray;
    public Transform[] Btns;
    public Transform Bar;
    public Transform[] Items2;
    public Transform Hit2;
    public Transform[] bItem2;
    public Vector3[] iPos2;
    public Text countTxt2;
    public GameObject[] Icons;
    public Transform Bar2;
    public Transform[] hItem2;
    public Transform ItemsFull;
    public Transform Spray;
    public ParticleSystem waterPart;
    public Transform watSlide;
    public Transform watLoader;
    /// <summary>
    /// Shared progress from 0 to 1: dragSpray fills it, then setTowel resets it and dragTowel
    /// recomputes it.
    /// </summary>
    public float time;
    public Transform Towel;
    public Transform towSlide;
    public Transform towLoader;
    public Transform[] Dust;
    public float dTime = 1;
    public Transform waterFull;
    public Transform[] water;
    public Transform done;
    public ParticleSystem finalSpark;
    public ParticleSystem[] Flower;
    public ParticleSystem Burst;
    public ParticleSystem Burst2;
    /// <summary>
    /// Set to 1 the first time dragTowel completes, so the finishing effects and sound play only
    /// once.
    /// </summary>
    public int end;
    public GameObject Rev;
    public GameObject lEnd;

    public virtual void Start()
    {
        // Caches the start positions so a missed drop can snap an item back; Items and iPos need
        // at least 6 entries, and Items2 and iPos2 at least 12.
        for (int i = 0; i < 6; i++)
        {
            iPos[i] = Items[i].position;
        }
        for (int j = 0; j < 12; j++)
        {
            iPos2[j] = Items2[j].position;
        }
    }

    public virtual void dragItem(int no)
    {
        ex = no;
        // Places the item under the pointer at depth 100 from the camera, so it follows the
        // pointer each time this handler is called.
        Items[ex].position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
    }

    public virtual void dropItem()
    {
        // A checkHit result of 1 counts as a drop on the target; any other value sends the item
        // back to its cached position.
        int hit = house.checkHit(Hit, Items[ex]);
        if (hit == 1)
        {
            count++;
            house.Enable(Items[ex], false);
            house.Visible(bItem[ex], true);
            if (count <= 6)
            {
                house.Sound(Rev, true);
                Burst.Play();
                countTxt.text = count + " / 6";
                hItem[ex].GetComponent<CanvasGroup>().alpha = 0.2f;
            }
            // The sixth drop closes the first round; Set2 waits 0.4 seconds so the tray's "out"
            // animation plays before the second round's tray comes in.
            if (count == 6)
            {
                house.Visible(Bar, false);
                house.Animate(Tray, "out");
                StartCoroutine(Set2(0.4f));
            }
        }
        else
        {
            Items[ex].position = iPos[ex];
        }
    }

    public virtual void dragItem2(int no)
    {
        ex = no;
        Items2[ex].position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
    }

    public virtual void dropItem2()
    {
        int hit = house.checkHit(Hit2, Items2[ex]);
        if (hit == 1)
        {
            count++;
            house.Enable(Items2[ex], false);
            house.Visible(bItem2[ex], true);
            if (count <= 12)
            {
                Burst2.Play();
                house.Sound(Rev, true);
                countTxt2.text = count + " / 12";
                hItem2[ex].GetComponent<CanvasGroup>().alpha = 0.2f;
            }
            // The twelfth drop ends sorting and makes the button pair used by the spray and towel
            // steps available.
            if (count == 12)
            {
                house.Visible(Bar2, false);
                house.Animate(Tray, "out");
                house.Enable(Btns[0], true);
                house.Visible(Btns[1], true);
            }
        }
        else
        {
            Items2[ex].position = iPos2[ex];
        }
    }

    public virtual void setSpray()
    {
        house.Enable(Spray, true);
    }

    public virtual void bDragspray()
    {
        waterPart.enableEmission = true;
    }

    /// <summary>
    /// Each call adds 0.002, so about 500 drag events take the bar from 0 to 1, and the same value
    /// sets the water alpha and the slider width. Calls after that stop the particles and hand
    /// control from Btns[0] to Btns[1].
    /// </summary>
    public virtual void dragSpray()
    {

        if (time < 1)
        {
            house.Visible(watLoader, true);
            time += 0.002f;
        }
        else
        {
            waterPart.Stop();

            house.Enable(Spray, false);
            house.Drag(Btns[0], false);
            house.Enable(Btns[1], true);
            house.Visible(watLoader, false);
        }
        waterFull.GetComponent<CanvasGroup>().alpha = time;
        Vector3 scale = watSlide.transform.localScale;
        scale.x = time;
        watSlide.transform.localScale = scale;
        Spray.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
    }

    public virtual void eDragSpray()
    {
        waterPart.enableEmission = false;
    }

    public virtual void setTowel()
    {
        time = 0;
        house.Enable(Towel, true);
    }

    /// <summary>
    /// Because setTowel resets time, the towel step only works after the spray step has finished
    /// and setTowel has been called.
    /// </summary>
    public virtual void dragTowel()
    {
        if (time < 1)
        {
            float a1 = Dust[0].GetComponent<CanvasGroup>().alpha;
            float a2 = Dust[1].GetComponent<CanvasGroup>().alpha;
            float a3 = Dust[2].GetComponent<CanvasGroup>().alpha;
            float a4 = Dust[3].GetComponent<CanvasGroup>().alpha;
            float a5 = Dust[4].GetComponent<CanvasGroup>().alpha;
            float a6 = Dust[5].GetComponent<CanvasGroup>().alpha;
            float a7 = Dust[6].GetComponent<CanvasGroup>().alpha;
            float a8 = Dust[7].GetComponent<CanvasGroup>().alpha;
            float a9 = Dust[8].GetComponent<CanvasGroup>().alpha;
            float a10 = Dust[9].GetComponent<CanvasGroup>().alpha;
            float a11 = Dust[10].GetComponent<CanvasGroup>().alpha;
            float a12 = Dust[11].GetComponent<CanvasGroup>().alpha;
            float a13 = Dust[12].GetComponent<CanvasGroup>().alpha;
            // Progress is 1 minus the mean alpha of the 13 dust pieces. For example, alphas
            // summing to 6.5 give a mean of 0.5 and progress 0.5, and progress reaches 1 only when
            // the mean reaches 0.
            float meanAlpha = (a1 + a2 + a3 + a4 + a5 + a6 + a7 + a8 + a9 + a10 + a11 + a12 + a13) / 13;
            house.Visible(towLoader, true);
            time = 1 - meanAlpha;
            Vector3 scale = towSlide.transform.localScale;
            scale.x = time;
            towSlide.transform.localScale = scale;
        }
        else
        {
            house.Enable(Towel, false);
            house.Drag(Btns[1], false);
            house.Enable(Btns[0], false);
            house.Enable(Btns[1], false);
            if (end == 0)
            {
                end = 1;
                house.Enable(done, true);
                finalSpark.Play();
                for (int i = 0; i < Flower.Length; i++)
                {
                    Flower[i].Play();
                }
                house.Sound(lEnd, true);
            }
            house.Visible(towLoader, false);
        }
        // The wipe runs after the progress check, so this call's alpha drop shows on the next
        // call. Each overlapping piece loses 0.02, so an opaque piece takes 50 hits, and water[j]
        // fades with Dust[j], so water needs as many entries as Dust.
        for (int j = 0; j < Dust.Length; j++)
        {
            int hit = house.checkHit(Dust[j], Towel);
            if (hit == 1)
            {
                water[j].GetComponent<CanvasGroup>().alpha = water[j].GetComponent<CanvasGroup>().alpha - 0.02f;
                Dust[j].GetComponent<CanvasGroup>().alpha = Dust[j].GetComponent<CanvasGroup>().alpha - 0.02f;
            }
        }
        Towel.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
    }

    /// <summary>
    /// The time parameter hides the time field, so the wait leaves spray progress untouched. After
    /// ItemsFull is turned off, the loop makes all twelve second-round items draggable.
    /// </summary>
    public virtual IEnumerator Set2(float time)
    {
        yield return new WaitForSeconds(time);
        count = 0;
        house.Animate(Tray, "in");
        house.Visible(Bar2, true);
        house.Drag(ItemsFull, false);
        house.changeTray(Icons[0], Icons[1]);
        for (int j = 0; j < 12; j++)
        {
            house.Drag(Items2[j], true);
        }
    }
}
