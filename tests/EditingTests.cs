/*
 * Checks editing across modes: switching modes mid-construction, picking one point twice, dragging
 * free points in MoveMode, deleting in DeleteMode, and panning and zooming the view with keys.
 * Most tests start from BuildOnTwoLines, whose intersection and midpoint hang on free points. They
 * show whether dependent objects follow a drag, vanish with a deleted point, or hide and return.
 * Built yields the unmovable points in build order, so index 0 is the intersection and index 1 the
 * midpoint.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EditingTests : Scene
{
    static readonly Vector3 A = new Vector3(2, 2), B = new Vector3(5, 1), C = new Vector3(2, 1), D = new Vector3(5, 2.5f);

    /// <summary>Lines AB and CD, their intersection X, and the midpoint of X and (8, 3).</summary>
    void BuildOnTwoLines()
    {
        Build("StandardLineMode", (2, 2), (5, 1));
        Build("StandardLineMode", (2, 1), (5, 2.5));
        Build("IntersectMode", (4, 2), (4.5, Over(Semicircle(C, D), 4.5)));
        Vector3 intersection = Assert.Single(Built());
        // The midpoint's first click lands on the intersection itself, so the midpoint depends on
        // it and on the free point (8, 3).
        Build("MiddleMode", (intersection.x, intersection.y), (8, 3));
    }

    /// <summary>
    /// A chosen point shows an enabled SpriteRenderer on its child named Select.
    /// </summary>
    static bool Selected(GameObject point) => point.transform.Find("Select").GetComponent<SpriteRenderer>().enabled;

    [Fact]
    public void SwitchingModesFinishesTheConstructionAndTheNewModeWorks()
    {
        // One click leaves the first line point chosen; switching modes must clear the choice and
        // leave no half-built line.
        Build("StandardLineMode", (2, 2));
        GameObject chosen = Assert.Single(Shown(GetObjectType.point));
        Assert.True(Selected(chosen));
        Build("StandardCircleMode", (5, 5), (5, 6));
        Assert.False(Selected(chosen));
        Assert.Empty(Shown(GetObjectType.line));
        GameObject circle = Assert.Single(Shown(GetObjectType.circle));
        Assert.Equal(new[] { new Vector3(5, 5), new Vector3(5, 6) }.Select(p => p.ToString()), Points(circle).Select(p => p.ToString()));
    }

    [Fact]
    public void TheSamePointChosenTwiceCountsOnce()
    {
        // The repeated (2, 2) must reuse the point, so only two points exist and the line runs
        // through A and B.
        Build("StandardLineMode", (2, 2), (2, 2), (5, 1));
        Assert.Equal(2, Shown(GetObjectType.point).Count);
        AssertOn(Semicircle(A, B), Positions(Assert.Single(Shown(GetObjectType.line))));
    }

    [Fact]
    public void WhatIsBuiltOnAMovedPointFollowsIt()
    {
        BuildOnTwoLines();
        Vector3 moved = new Vector3(1.5f, 2.5f), other = new Vector3(8, 3);
        // After A is dragged, the line's first standard point, the intersection and the midpoint
        // must follow; the midpoint stays equidistant from the new intersection and (8, 3).
        Run("mode MoveMode", $"drag {At(2, 2)} {At(1.5, 2.5)}");
        GameObject line = Shown(GetObjectType.line)[0];
        Assert.Equal(moved.ToString(), Points(line)[0].ToString());
        AssertOn(Semicircle(moved, B), Positions(line));
        List<Vector3> built = Built();
        AssertOn(Semicircle(moved, B), built[0]);
        AssertOn(Semicircle(C, D), built[0]);
        Assert.Equal(Distance(built[0], built[1]), Distance(other, built[1]), 3);
    }

    [Fact]
    public void MoveModeMovesNoBuiltPointAndNothingOnEmptySpace()
    {
        BuildOnTwoLines();
        string before = host.Show();
        Vector3 intersection = Built()[0], middle = Built()[1];
        // Built points cannot be dragged and a click on empty space does nothing, so the scene
        // text from host.Show must not change.
        Run("mode MoveMode",
            $"drag {At(intersection.x, intersection.y)} {At(9, 9)}",
            $"drag {At(middle.x, middle.y)} {At(9, 9)}",
            $"click {At(9, 9)}");
        Assert.Equal(before, host.Show());
    }

    [Fact]
    public void DeletingAPointDeletesAllBuiltOnIt()
    {
        BuildOnTwoLines();
        Build("StandardLineMode", (8, 3), (10, 1));
        // Deleting A removes line AB, the intersection and the midpoint. Five points and two lines
        // remain, and the total of 7 shows the deleted objects are removed, not just hidden.
        Run("mode DeleteMode", "click " + At(2, 2));
        Assert.Equal(new[] { B, C, D, new Vector3(8, 3), new Vector3(10, 1) }.Select(p => p.ToString()),
            Shown(GetObjectType.point).Select(p => Points(p)[0].ToString()));
        Assert.Equal(2, Shown(GetObjectType.line).Count);
        Assert.Equal(7, host.Objects().Count);
    }

    [Fact]
    public void AnIntersectionThatIsLostHidesWhatIsBuiltOnItUntilItIsFoundAgain()
    {
        BuildOnTwoLines();
        // With D at (3, 1.2), CD's semicircle has centre 2.72 and radius ≈ 1.232, while AB's has
        // centre 3 and radius ≈ 2.236. The centres are 0.28 apart, less than the 1.004 gap between
        // the radii, so CD lies inside AB and the two never cross.
        Run("mode MoveMode", $"drag {At(5, 2.5)} {At(3, 1.2)}");
        Assert.Empty(Built());
        // MoveMode is still active, so dragging D back restores both the intersection and the
        // midpoint.
        Run($"drag {At(3, 1.2)} {At(5, 2.5)}");
        Assert.Equal(2, Built().Count);
    }

    [Fact]
    public void PanningKeepsTheViewAboveTheXAxisAndClicksLandWhereTheViewShows()
    {
        Transform view = Camera.main.transform;
        Vector3 start = view.position;
        // Four W frames raise the view by 1; four D frames and then two A frames move it 0.5
        // right, so each frame moves it 0.25.
        Run("key W 4", "key D 4", "key A 2");
        Assert.Equal(start.y + 1, view.position.y, 3);
        Assert.Equal(start.x + 0.5, view.position.x, 3);
        // Ten S frames would lower the view by 2.5, but it stops at its start, where the view's
        // bottom edge lies on the x-axis.
        Run("key S 10");
        Assert.Equal(start.y, view.position.y, 3);
        // The click is expected to land at the view's centre, so 400 300 must be the middle of the
        // screen for the stub's ScreenPointToRay.
        Run("mode StandardPointMode", "click 400 300");
        Vector3 point = Assert.Single(Shown(GetObjectType.point)).transform.position;
        Assert.Equal(view.position.x, point.x, 3);
        Assert.Equal(view.position.y, point.y, 3);
    }

    [Fact]
    public void ZoomingOutStopsWhereTheViewWouldGoBelowTheXAxis()
    {
        Camera camera = Camera.main;
        Run("key DownArrow 10");
        // Each DownArrow frame multiplies the size by 0.99: 5·0.99¹⁰ ≈ 4.522.
        Assert.Equal(5 * System.Math.Pow(0.99, 10), camera.orthographicSize, 3);
        Run("key UpArrow 30");
        // The size may grow only until the view's bottom reaches the x-axis, which with the camera
        // at its start height is about 5.
        Assert.True(camera.orthographicSize > 4.95);
        Assert.True(camera.transform.position.y - camera.orthographicSize >= 0);
        // Raising the view first leaves room to zoom out beyond 6.
        Run("key W 40", "key UpArrow 30");
        Assert.True(camera.orthographicSize > 6);
    }
}
