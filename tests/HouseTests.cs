/*
 * Calls house's static helpers on throwaway panels, each with a CanvasGroup and an Image at a
 * chosen local position. The tests check the hit-test bounds, which CanvasGroup fields Visible,
 * Drag and Enable each write, tray switching, and the timed re-show that StandIn.Run advances.
 */
using UnityEngine;
using Xunit;

public class HouseTests
{
    public HouseTests()
    {
        StandIn.Reset();
    }

    /// <summary>
    /// Builds a new object on each call, carrying the CanvasGroup the helpers write to and an
    /// Image.
    /// </summary>
    private static Transform Panel(float x, float y)
    {
        GameObject go = new GameObject("panel");
        go.AddComponent<CanvasGroup>();
        go.AddComponent<UnityEngine.UI.Image>();
        go.transform.localPosition = new Vector3(x, y, 0);
        return go.transform;
    }

    [Fact]
    public void CheckHitUsesHalfTheFirstWidthAndFullHeights()
    {
        Transform tray = Panel(0, 0);

        // With the tray at the origin, x hits from -99 to 49 and misses at 50 and -100; y hits at
        // 99 and -99 and misses at 100.
        Assert.Equal(1, house.checkHit(tray, Panel(49, 99)));
        Assert.Equal(0, house.checkHit(tray, Panel(50, 0)));
        Assert.Equal(0, house.checkHit(tray, Panel(0, 100)));
        Assert.Equal(1, house.checkHit(tray, Panel(-99, -99)));
        Assert.Equal(0, house.checkHit(tray, Panel(-100, 0)));
    }

    [Fact]
    public void VisibleDragAndEnableEachSetTheirOwnPartOfTheGroup()
    {
        Transform item = Panel(0, 0);
        CanvasGroup group = item.GetComponent<CanvasGroup>();

        // Visible writes only alpha, Drag only interactable and blocksRaycasts, and Enable all
        // three; each step leaves the other fields as the step before set them.
        house.Visible(item, false);
        Assert.Equal((0f, true, true), (group.alpha, group.interactable, group.blocksRaycasts));

        house.Drag(item, false);
        Assert.Equal((0f, false, false), (group.alpha, group.interactable, group.blocksRaycasts));

        house.Visible(item, true);
        Assert.Equal((1f, false, false), (group.alpha, group.interactable, group.blocksRaycasts));

        house.Enable(item, false);
        Assert.Equal((0f, false, false), (group.alpha, group.interactable, group.blocksRaycasts));

        house.Enable(item, true);
        Assert.Equal((1f, true, true), (group.alpha, group.interactable, group.blocksRaycasts));
    }

    [Fact]
    public void ChangeTrayHidesAndLocksTheFirstAndShowsTheSecond()
    {
        CanvasGroup first = Panel(0, 0).GetComponent<CanvasGroup>();
        CanvasGroup second = Panel(0, 0).GetComponent<CanvasGroup>();
        // The second panel starts fully disabled, so the assertions show that changeTray turns on
        // all three of its fields.
        house.Enable(second.transform, false);

        house.changeTray(first.gameObject, second.gameObject);

        Assert.Equal((0f, false, false), (first.alpha, first.interactable, first.blocksRaycasts));
        Assert.Equal((1f, true, true), (second.alpha, second.interactable, second.blocksRaycasts));
    }

    [Fact]
    public void TimeHideShowsTheObjectAgainAfterItsTime()
    {
        Transform arrow = Panel(0, 0);

        // Hidden for 0.5 seconds: after 0.48 the alpha is still 0, and the further 0.02 reaches
        // 0.5 and restores 1.
        house.timeHide(arrow, 0.5f);
        Assert.Equal(0, arrow.GetComponent<CanvasGroup>().alpha);

        StandIn.Run(0.48f);
        Assert.Equal(0, arrow.GetComponent<CanvasGroup>().alpha);

        StandIn.Run(0.02f);
        Assert.Equal(1, arrow.GetComponent<CanvasGroup>().alpha);
    }
}
