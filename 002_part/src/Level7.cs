/*
 * Runs a fish tank cleaning sequence driven by the step counter in pipeOnOff. The big fish is
 * netted from Tank into Pot, the pipe drains the tank, two debris pieces are binned, and shampoo
 * and a brush clean the glass. Further pipe presses refill, drain and refill the tank. At step 8
 * the net handlers swap containers, so the small fish goes from Pot back to Tank; then decoration
 * buttons appear and changeItem places sprites chosen by the tray category in sh. nextStep plays
 * the finish effects on its first call and loads the "Menu" scene on later calls.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Level7 : MonoBehaviour
{
    public Transform Li;
    public Transform Net;
    public Transform dNet;
    public Sprite[] dNetSp;
    public Camera cam;
    public Transform Tank;
    public Transform fishB;
    public Transform Pot;
    public Transform fishS;
    public Transform Pipe;
    public Sprite[] pipeSp;
    /// <summary>
    /// Stage counter from 0 to 8, raised once per pipeOnOff call; dropNet and dropNet2 read it to
    /// choose which container is the source and which is the target.
    /// </summary>
    public int step;
    public Animator waterB;
    public Transform[] dustItem;
    public Transform[] dItem;
    public int dCount;
    public Transform Dustbin;
    public Transform Sham;
    public Animator shamAni;
    public Transform Brush;
    public Transform dBrush;
    public Transform bruSlide;
    public Transform bruLoader;
    public Transform[] Dust;
    /// <summary>
    /// Brush progress from 0 to 1, rebuilt on each dragBrush call from the first three dust alphas.
    /// </summary>
    public float time;
    public Transform Table;
    public Transform Btns;
    public GameObject[] Icons;
    public bool sideTray;
    public Animator Tray;
    /// <summary>
    /// Tray index from the previous changeBtn call, passed to changeTray as the icon to replace.
    /// </summary>
    public int lstTray;
    public Transform Lid;
    public Transform Toy;
    public Transform Stone;
    public Transform Grass;
    /// <summary>
    /// Decoration category chosen in changeBtn; changeItem uses it to pick both the target object
    /// and the block of sprites.
    /// </summary>
    public int sh;
    public Sprite[] itemSp;
    public Transform done;
    public ParticleSystem finalSpark;
    public ParticleSystem[] Flower;
    public Transform[] Arrow;
    public ParticleSystem Bubb;
    public GameObject Rev;
    public GameObject lEnd;
    public GameObject Pick;
    public GameObject WD;
    public GameObject WF;
    /// <summary>
    /// Shampoo bottle position saved when its drag starts; a drop on the tank puts the bottle back
    /// there while its animation plays.
    /// </summary>
    public Vector3 posS;
    /// <summary>
    /// 0 until nextStep first runs; it splits nextStep into a finishing call and a leave-to-menu
    /// call.
    /// </summary>
    public int nCount;

    /// <summary>
    /// Slides the tray in only when sideTray is false, swaps the icon of the previous category for
    /// the new one and records the choice in both lstTray and sh.
    /// </summary>
    public virtual void changeBtn(int no)
    {
        if (!sideTray)
        {
            house.Animate(Tray, "in");
        }
        house.changeTray(Icons[lstTray], Icons[no]);
        lstTray = no;
        sh = no;
    }

    /// <summary>
    /// Removing Li starts the level: the hint moves from Arrow[0] to Arrow[1] and the net becomes
    /// usable.
    /// </summary>
    public virtual void hideLi()
    {
        house.Sound(Pick, true);
        house.swapArrow(Arrow[0], Arrow[1]);
        house.Visible(Li, false);
        house.Enable(Net, true);
    }

    /// <summary>
    /// Each call handles one step and adds 1. Steps 0, 2, 4 and 6 start a drain or fill animation
    /// with its sound and lock the pipe until pipeDelay returns it after 1.5 seconds. Step 1
    /// unlocks the first debris item, and the brush stage later makes the pipe draggable for step
    /// 2. Steps 3 and 5 show the pipe arrow again, and step 7 hands control back to the net. From
    /// step 8 on no branch matches and the call does nothing.
    /// </summary>
    public virtual void pipeOnOff()
    {
        if (step == 0)
        {
            step += 1;
            house.Visible(Arrow[3], false);
            house.Drag(Pipe, false);
            house.changeSprite(Pipe, pipeSp[1]);
            house.Animate(waterB, "drain");
            house.Sound(WD, true);
            StartCoroutine(pipeDelay(1.500f));
        }
        else if (step == 1)
        {
            step += 1;
            house.Visible(Arrow[3], false);
            house.Visible(Arrow[4], true);
            house.Drag(Pipe, false);
            house.changeSprite(Pipe, pipeSp[0]);
            house.Enable(dustItem[0], true);
        }
        else if (step == 2)
        {
            step += 1;
            house.Visible(Arrow[3], false);
            house.Drag(Pipe, false);
            house.changeSprite(Pipe, pipeSp[2]);
            house.Animate(waterB, "fill 1");
            house.Sound(WF, true);
            StartCoroutine(pipeDelay(1.500f));
        }
        else if (step == 4)
        {
            step += 1;
            house.Visible(Arrow[3], false);
            house.Drag(Pipe, false);
            house.changeSprite(Pipe, pipeSp[1]);
            house.Animate(waterB, "drain");
            house.Sound(WD, true);
            StartCoroutine(pipeDelay(1.500f));
        }
        else if (step == 6)
        {
            step += 1;
            house.Visible(Arrow[3], false);
            house.Drag(Pipe, false);
            house.changeSprite(Pipe, pipeSp[2]);
            house.Animate(waterB, "fill 2");
            house.Sound(WF, true);
            StartCoroutine(pipeDelay(1.500f));
        }
        else if (step == 3)
        {
            step += 1;
            house.Visible(Arrow[3], false);
            house.Drag(Pipe, false);
            house.changeSprite(Pipe, pipeSp[0]);
            house.Visible(Arrow[3], true);
            house.Enable(Pipe, true);
        }
        else if (step == 5)
        {
            step += 1;
            house.Visible(Arrow[3], false);
            house.Drag(Pipe, false);
            house.changeSprite(Pipe, pipeSp[0]);
            house.Visible(Arrow[3], true);
            house.Enable(Pipe, true);
        }
        else if (step == 7)
        {
            step += 1;
            house.Visible(Arrow[3], false);
            house.Drag(Pipe, false);
            house.changeSprite(Pipe, pipeSp[0]);
            house.Enable(Net, true);
            house.Visible(Arrow[7], true);
        }
    }

    public virtual IEnumerator pipeDelay(float time)
    {
        yield return new WaitForSeconds(time);
        // Every call in this class passes 1.500f, so the comparison matches and the pipe arrow and
        // dragging come back after the wait.
        if (time == 1.500f)
        {
            house.Visible(Arrow[3], true);
            house.Drag(Pipe, true);
        }
    }

    public virtual void dragNet()
    {
        house.Visible(Arrow[1], false);
        house.Visible(Arrow[7], false);
        house.Visible(Net, false);
        house.Visible(dNet, true);
        dNet.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
    }

    public virtual void dropNet()
    {
        // Before step 8 the net lifts the big fish out of Tank; at step 8 it lifts the small fish
        // out of Pot. A miss hides the dragged net and shows the resting one again.
        if (step != 8)
        {
            int hit = house.checkHit(Tank, dNet);
            if (hit == 1)
            {
                house.Sound(Pick, true);
                house.Drag(Net, false);
                house.changeSprite(dNet, dNetSp[1]);
                house.Visible(fishB, false);
                house.Drag(dNet, true);
                house.Visible(Arrow[2], true);
            }
            else
            {
                house.Visible(Net, true);
                house.Visible(dNet, false);
            }
        }
        else
        {
            int hit = house.checkHit(Pot, dNet);
            if (hit == 1)
            {
                house.Sound(Pick, true);
                house.Drag(Net, false);
                house.Visible(Arrow[8], true);
                house.changeSprite(dNet, dNetSp[1]);
                house.Visible(fishS, false);
                house.Drag(dNet, true);
            }
            else
            {
                house.Visible(Net, true);
                house.Visible(dNet, false);
            }
        }
    }

    public virtual void dragNet2()
    {
        house.Visible(Arrow[2], false);
        house.Visible(Arrow[8], false);
        house.Visible(dNet, true);
        dNet.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
    }

    public virtual void dropNet2()
    {
        // Mirrors dropNet: before step 8 the loaded net empties into Pot and enables the pipe, and
        // at step 8 it empties into Tank and switches the table off in favour of the decoration
        // buttons. A miss changes nothing, so the net stays where it was dropped.
        if (step != 8)
        {
            int hit = house.checkHit(Pot, dNet);
            if (hit == 1)
            {
                house.Sound(Rev, true);
                house.Visible(Arrow[3], true);
                house.Visible(Net, true);
                house.Enable(dNet, false);
                house.changeSprite(dNet, dNetSp[0]);
                house.Visible(fishS, true);
                house.Drag(Pipe, true);
            }
        }
        else
        {
            int hit = house.checkHit(Tank, dNet);
            if (hit == 1)
            {
                house.Sound(Rev, true);
                house.Visible(Net, true);
                house.Enable(dNet, false);
                house.changeSprite(dNet, dNetSp[0]);
                house.Visible(fishB, true);
                house.Enable(Table, false);
                house.Enable(Btns, true);
                house.Enable(Pot, false);
            }
        }
    }

    public virtual void dragItem(int no)
    {
        house.Visible(Arrow[4], false);
        dustItem[no].position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
    }

    public virtual void dropItem(int no)
    {
        int hit = house.checkHit(Dustbin, dustItem[no]);
        if (hit == 1)
        {
            house.Sound(Rev, true);
            house.Enable(dustItem[no], false);
            house.Visible(dItem[no], true);
            // Only a hit goes on. Item 0 unlocks item 1, and item 1 unlocks the shampoo, so
            // debris goes in a fixed order of two.
            if (no == 0)
            {
                house.Visible(Arrow[4], true);
                house.Enable(dustItem[1], true);
            }
            else
            {
                house.Visible(Arrow[5], true);
                house.Drag(Sham, true);
            }
        }
    }

    public virtual void bdragSham()
    {
        posS = Sham.transform.position;
    }

    public virtual void dragSham()
    {
        house.Visible(Arrow[5], false);
        Sham.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
    }

    public virtual void dropSham()
    {
        // Only a hit does anything; shamDelay waits 1.667 seconds, then moves dragging from the
        // shampoo to the brush and shows Arrow[6].
        int hit = house.checkHit(Tank, Sham);
        if (hit == 1)
        {
            house.Sound(Pick, true);
            house.Animate(shamAni, "drop");
            Sham.transform.position = posS;
            StartCoroutine(shamDelay(1.667f));
        }
    }

    public virtual IEnumerator shamDelay(float time)
    {
        yield return new WaitForSeconds(time);
        house.Drag(Sham, false);
        house.Drag(Brush, true);
        house.Visible(Arrow[6], true);
    }

    public virtual void dragBrush()
    {
        house.Visible(Arrow[6], false);
        house.Visible(Brush, false);
        house.Visible(dBrush, true);
        dBrush.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
        // The completion check comes before the update, so the stage ends on the first drag event
        // after progress reaches 1; the pipe then becomes draggable for the refill at step 2.
        if (time >= 1)
        {
            house.Enable(Brush, false);
            house.Visible(dBrush, false);
            house.Visible(bruLoader, false);
            house.Drag(Pipe, true);
            house.Visible(Arrow[3], true);
        }
        else
        {
            float a1 = Dust[0].GetComponent<CanvasGroup>().alpha;
            float a2 = Dust[1].GetComponent<CanvasGroup>().alpha;
            float a3 = Dust[2].GetComponent<CanvasGroup>().alpha;
            // Progress is 1 minus the mean of three dust alphas. For example, alphas of 0.4, 0.5
            // and 0.6 give a mean of 0.5 and progress 0.5. The shampoo layer fades along with it.
            float meanAlpha = (a1 + a2 + a3) / 3;
            house.Visible(bruLoader, true);
            time = 1 - meanAlpha;
            Vector3 scale = bruSlide.transform.localScale;
            scale.x = time;
            bruSlide.transform.localScale = scale;
            shamAni.transform.GetComponent<CanvasGroup>().alpha = meanAlpha;
        }
        // Every Dust entry can be scrubbed, but only the first three feed progress, so Dust needs
        // at least three entries. Each hit emits 3 bubbles and removes 0.02 alpha, so an opaque
        // piece takes 50 hits.
        for (int i = 0; i < Dust.Length; i++)
        {
            int hit = house.checkHit(Dust[i], dBrush);
            if (hit == 1)
            {
                Bubb.Emit(3);
                Dust[i].GetComponent<CanvasGroup>().alpha = Dust[i].GetComponent<CanvasGroup>().alpha - 0.02f;
            }
        }
    }

    public virtual void dropBrush()
    {
        house.Visible(Brush, true);
        house.Visible(dBrush, false);
    }

    public virtual void changeItem(int no)
    {
        // Each category owns five consecutive sprites in itemSp: sh 2 with no 3 gives index 13,
        // shown on Grass. An sh above 3 plays the sound and enables done without placing anything.
        int a = sh * 5 + no;
        house.Sound(Rev, true);
        house.Enable(done, true);
        if (sh == 0)
        {
            house.Visible(Lid, true);
            house.changeSprite(Lid, itemSp[a]);
        }
        else if (sh == 1)
        {
            house.Visible(Toy, true);
            house.changeSprite(Toy, itemSp[a]);
        }
        else if (sh == 2)
        {
            house.Visible(Grass, true);
            house.changeSprite(Grass, itemSp[a]);
        }
        else if (sh == 3)
        {
            house.Visible(Stone, true);
            house.changeSprite(Stone, itemSp[a]);
        }
    }

    /// <summary>
    /// The first call plays the finish effects, hides the tray and buttons and passes done to
    /// timeHide with 5 seconds; any later call loads the "Menu" scene.
    /// </summary>
    public virtual void nextStep()
    {
        if (nCount == 0)
        {
            nCount = 1;
            house.Enable(done, true);
            finalSpark.Play();
            for (int i = 0; i < Flower.Length; i++)
            {
                Flower[i].Play();
            }
            house.Sound(lEnd, true);
            house.Enable(Btns, false);
            house.Animate(Tray, "out");
            house.timeHide(done, 5.0f);
        }
        else
        {
            Application.LoadLevel("Menu");
        }
    }
}
