/*
 * Drives each construction mode with clicks and checks the drawn result against the upper
 * half-plane model of hyperbolic geometry. Lines, rays and sections must lie on semicircles
 * centred on the x-axis, or on a vertical. Circles must keep one hyperbolic distance from their
 * centre. Built points must have the property that defines them. Each test starts from a fresh
 * Scene, picks a mode by class name, clicks world coordinates, then reads the host objects'
 * LineRenderer positions, standard points and active flags. Expected values come from Scene's
 * Semicircle, Over and Distance helpers, not from the code under test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DrawingTests : Scene
{
    /// <summary>
    /// A and B lie on the semicircle with centre (4 + 4 − 25 − 1)/(2·(2 − 5)) = 3 and radius √((2 −
    /// 3)² + 2²) = √5, which several tests reuse as line AB.
    /// </summary>
    static readonly Vector3 A = new Vector3(2, 2), B = new Vector3(5, 1);

    [Fact]
    public void FreePointIsPutWhereClickedAndOnlyOnce()
    {
        // Clicking the same spot twice must reuse the first point instead of adding a second.
        Build("StandardPointMode", (2, 3), (2, 3));
        GameObject point = Assert.Single(Shown(GetObjectType.point));
        Assert.Equal(2, point.transform.position.x, 3);
        Assert.Equal(3, point.transform.position.y, 3);
        // A free point is movable; Scene.Built counts only points with CanMove.not as constructed.
        Assert.Equal(CanMove.yes, point.GetComponent<WhatIsThat>().canMove);
    }

    [Fact]
    public void LineThroughTwoPointsIsTheirSemicircle()
    {
        Build("StandardLineMode", (2, 2), (5, 1));
        Vector3[] positions = Positions(Assert.Single(Shown(GetObjectType.line)));
        (double centre, double radius) line = Semicircle(A, B);
        Assert.Equal(3, line.centre, 3);
        AssertOn(line, positions);
        // The line runs between its ideal ends on the x-axis, 3 − √5 ≈ 0.764 and 3 + √5 ≈ 5.236.
        Assert.Equal(line.centre + line.radius, positions.Max(p => p.x), 3);
        Assert.Equal(line.centre - line.radius, positions.Min(p => p.x), 3);
    }

    [Fact]
    public void RayRunsFromItsStartThroughTheOtherPointToTheIdealEnd()
    {
        Build("StandardRayMode", (2, 2), (5, 1));
        Vector3[] positions = Positions(Assert.Single(Shown(GetObjectType.ray)));
        (double centre, double radius) line = Semicircle(A, B);
        AssertOn(line, positions);
        Assert.Equal(line.centre + line.radius, positions.Max(p => p.x), 3);
        // Going from A toward B heads right, so the ray starts at A's x of 2 and ends at 5.236 on
        // the right.
        Assert.Equal(2, positions.Min(p => p.x), 3);
    }

    [Fact]
    public void SectionRunsBetweenItsPoints()
    {
        // B is clicked first, yet the section must still cover only x from 2 to 5, not the whole
        // semicircle.
        Build("StandardSectionMode", (5, 1), (2, 2));
        Vector3[] positions = Positions(Assert.Single(Shown(GetObjectType.section)));
        AssertOn(Semicircle(A, B), positions);
        Assert.Equal(5, positions.Max(p => p.x), 3);
        Assert.Equal(2, positions.Min(p => p.x), 3);
    }

    [Fact]
    public void LineRayAndSectionOnOneVerticalAreDrawnStraight()
    {
        Build("StandardLineMode", (4, 1), (4, 2));
        Build("StandardRayMode", (6, 1), (6, 2));
        Build("StandardRayMode", (8, 2), (8, 1));
        Build("StandardSectionMode", (10, 3), (10, 1));
        // Filtering on LineRenderer keeps the four figures in build order; the count check below
        // expects none of the eight points to carry one.
        GameObject[] figures = host.Objects().Where(o => o.GetComponent<LineRenderer>() != null).ToArray();
        // the view shows y from 0 to 10
        (double x, double from, double to)[] expected = { (4, 10, 0), (6, 1, 10), (8, 2, 0), (10, 3, 1) };
        // Equal x would make Semicircle divide by zero, so these figures are drawn straight. Each
        // tuple gives x, the first drawn y and the last drawn y. The line crosses the whole view
        // from top to bottom, the upward ray is cut at the view's top, the downward ray ends at
        // its ideal end y = 0, and the section stops at its two points.
        Assert.Equal(expected.Length, figures.Length);
        for (int i = 0; i < figures.Length; i++)
        {
            Vector3[] positions = Positions(figures[i]);
            Assert.Equal(2, positions.Length);
            Assert.All(positions, p => Assert.Equal(expected[i].x, p.x, 3));
            Assert.Equal(expected[i].from, positions[0].y, 3);
            Assert.Equal(expected[i].to, positions[1].y, 3);
        }
    }

    [Fact]
    public void CircleIsAtOneDistanceFromItsCentre()
    {
        // The clicks differ by 1 in x and in y, so the hyperbolic radius is acosh(1 + 2/60); the
        // drawing must also contain the clicked point itself.
        Build("StandardCircleMode", (10, 5), (11, 6));
        Vector3[] positions = Positions(Assert.Single(Shown(GetObjectType.circle)));
        AssertOnCircle(positions, new Vector3(10, 5), new Vector3(11, 6));
        Assert.Contains(positions, p => Math.Abs(p.x - 11) < 1e-3 && Math.Abs(p.y - 6) < 1e-3);
    }

    [Fact]
    public void ArcRunsCounterClockwiseFromTheFirstPointToTheLast()
    {
        Build("StandardArcMode", (4, 6), (5, 6), (3, 6));
        Vector3[] positions = Positions(Assert.Single(Shown(GetObjectType.arc)));
        // With centre (4, 6) through (5, 6), cosh r = 1 + 1/72 = 73/72. The Euclidean circle
        // therefore has its centre at height 6·73/72 ≈ 6.083 and radius 6·sinh r ≈ 1.003. Its top
        // is about 7.087 and its bottom about 5.08, which the minimum check rules out.
        AssertOnCircle(positions, new Vector3(4, 6), new Vector3(5, 6));
        Assert.Equal(5, positions[0].x, 3);
        Assert.Equal(3, positions[^1].x, 3);
        // over the top, not under the bottom
        Assert.Equal(7.087, positions.Max(p => p.y), 3);
        Assert.True(positions.Min(p => p.y) > 5.99);
    }

    [Fact]
    public void CircleFrom3PointsPassesThroughThem()
    {
        Build("CircleFrom3PointsMode", (8, 2), (9, 3), (10, 1.5));
        GameObject circle = Assert.Single(Shown(GetObjectType.circle));
        // The circle's first standard point is read as its centre; the other two clicked points
        // must lie at the same hyperbolic distance from it as (8, 2).
        Vector3 centre = Points(circle)[0];
        AssertOnCircle(Positions(circle).Append(new Vector3(9, 3)).Append(new Vector3(10, 1.5f)).ToArray(), centre, new Vector3(8, 2));
    }

    [Fact]
    public void MidpointOfTwoPointsHalvesTheirDistance()
    {
        Build("MiddleMode", (1, 1), (3, 4));
        Vector3 a = new Vector3(1, 1), b = new Vector3(3, 4);
        Vector3 middle = Assert.Single(Built());
        // The whole distance is acosh(1 + 13/8) = acosh(2.625), since dx² + dy² = 13 and 2·1·4 =
        // 8.
        Assert.Equal(Distance(a, b) / 2, Distance(a, middle), 3);
        Assert.Equal(Distance(a, b) / 2, Distance(b, middle), 3);
    }

    [Fact]
    public void OneClickGivesTheMidpointOfASectionAndTheCentreOfACircle()
    {
        Build("StandardSectionMode", (10, 8), (12, 9));
        Build("StandardCircleMode", (4, 2), (4, 3));
        Vector3 a = new Vector3(10, 8), b = new Vector3(12, 9);
        // The circle about (4, 2) through (4, 3) has cosh r = 1 + 1/12 = 13/12. Its Euclidean
        // centre is at height 2·13/12 = 13/6, and its Euclidean radius is 2·sinh r = 5/6 = 3 −
        // 13/6. The second click below lands on its leftmost point.
        double euclidCentre = 13 / 6.0, euclidRadius = 3 - euclidCentre;
        // The section's semicircle has centre 15.25 and radius √91.5625, so its height over x = 11
        // is √73.5 ≈ 8.573 and this click picks the section.
        Build("MiddleMode", (11, Over(Semicircle(a, b), 11)));
        Build("MiddleMode", (4 - euclidRadius, euclidCentre));
        List<Vector3> built = Built();
        Assert.Equal(2, built.Count);
        Assert.Equal(Distance(a, b) / 2, Distance(a, built[0]), 3);
        Assert.Equal(Distance(a, b) / 2, Distance(b, built[0]), 3);
        // A click on a circle yields its hyperbolic centre (4, 2), not the Euclidean one at height
        // 13/6.
        Assert.Equal(4, built[1].x, 3);
        Assert.Equal(2, built[1].y, 3);
    }

    [Fact]
    public void PerpendicularBisectorMeetsTheSectionAtItsMidpointAtRightAngles()
    {
        Vector3 a = new Vector3(1, 1), b = new Vector3(4, 2);
        Build("StandardSectionMode", (1, 1), (4, 2));
        // (2, 2) lies on the section's semicircle, centre 3 and radius √5, so this click picks the
        // section.
        Build("MiddlePerpendicularMode", (2, 2));
        GameObject bisector = Assert.Single(Shown(GetObjectType.line));
        Vector3 middle = Points(bisector)[0];
        Assert.Equal(Distance(a, middle), Distance(b, middle), 3);
        AssertOn(Semicircle(a, b), middle);
        (double centre, double radius) line = Semicircle(middle, Points(bisector)[1]);
        AssertOn(line, Positions(bisector));
        // Two circles centred on the x-axis cross at right angles when their squared radii sum to
        // the squared distance between the centres.
        AssertRightAngle(Semicircle(a, b), line);
    }

    [Fact]
    public void PerpendicularFromAPointMeetsTheLineAtRightAngles()
    {
        Build("StandardLineMode", (2, 2), (5, 1));
        // (4, 2) lies on line AB and picks it. (6, 3) is off the line and must become the
        // perpendicular's first standard point, compared through the three-decimal ToString.
        Build("PerpendicularMode", (4, 2), (6, 3));
        // Index 1 is the perpendicular, because AB was built first.
        GameObject perpendicular = Shown(GetObjectType.line)[1];
        Assert.Equal(new Vector3(6, 3).ToString(), Points(perpendicular)[0].ToString());
        (double centre, double radius) line = Semicircle(Points(perpendicular)[0], Points(perpendicular)[1]);
        AssertOn(line, Positions(perpendicular));
        AssertRightAngle(Semicircle(A, B), line);
    }

    [Fact]
    public void PerpendicularAtTheTopOfASemicircleIsVertical()
    {
        Build("StandardSectionMode", (10, 2), (12, 2));
        // The section's semicircle has centre 11 and radius √5, and (10.5, √4.75) lies on it since
        // 0.25 + 4.75 = 5. The endpoints share height 2 and sit symmetric about 11, so the
        // bisector is the vertical x = 11.
        Build("MiddlePerpendicularMode", (10.5, Math.Sqrt(4.75)));
        Build("StandardLineMode", (2, 2), (5, 1));
        // (3, √5) is the top of AB's semicircle, and the perpendicular there is the vertical x =
        // 3. The lines come as bisector, AB, perpendicular.
        Build("PerpendicularMode", (4, 2), (3, Math.Sqrt(5)));
        GameObject[] lines = Shown(GetObjectType.line).ToArray();
        Assert.Equal(3, lines.Length);
        Assert.All(Positions(lines[0]), p => Assert.Equal(11, p.x, 3));
        Assert.All(Positions(lines[2]), p => Assert.Equal(3, p.x, 3));
    }

    [Fact]
    public void ParallelsGoThroughThePointAndShareAnIdealEndWithTheLine()
    {
        Vector3 a = new Vector3(7, 5), b = new Vector3(9, 4);
        (double centre, double radius) given = Semicircle(a, b);
        // The given semicircle has centre 5.75 and radius √26.5625 ≈ 5.154, so its ideal ends are
        // about 0.596 and 10.904.
        Build("StandardLineMode", (7, 5), (9, 4));
        // The first click selects the given line at x = 7.2; the second gives the point (8, 7)
        // through which both parallels must pass.
        Build("ParalelLinesMode", (7.2, Over(given, 7.2)), (8, 7));
        GameObject[] parallels = Shown(GetObjectType.line).Skip(1).ToArray();
        Assert.Equal(2, parallels.Length);
        double[] shared = parallels.Select(parallel =>
        {
            Assert.Equal(new Vector3(8, 7).ToString(), Points(parallel)[0].ToString());
            (double centre, double radius) line = Semicircle(Points(parallel)[0], Points(parallel)[1]);
            AssertOn(line, Positions(parallel));
            // Single demands that each parallel share exactly one ideal end with the given line.
            double end = new[] { line.centre - line.radius, line.centre + line.radius }.Single(e =>
                Math.Abs(e - (given.centre - given.radius)) < 1e-3 || Math.Abs(e - (given.centre + given.radius)) < 1e-3);
            return end;
        }).ToArray();
        // The two parallels must use different ideal ends of the given line.
        Assert.NotEqual(shared[0], shared[1], 3);
    }

    [Fact]
    public void ParallelsToAVerticalLineAreOneVerticalAndOneEndingAtItsFoot()
    {
        Build("StandardLineMode", (10, 1), (10, 2));
        // One parallel shares the vertical's ideal end at infinity and is the vertical x = 11. The
        // other must end at the line's foot 10: (10 − c)² = (11 − c)² + 4 gives centre c = 12.5
        // and radius 2.5.
        Build("ParalelLinesMode", (10, 5), (11, 2));
        GameObject[] parallels = Shown(GetObjectType.line).Skip(1).ToArray();
        Assert.Equal(2, parallels.Length);
        Assert.All(Positions(parallels[0]), p => Assert.Equal(11, p.x, 3));
        (double centre, double radius) line = Semicircle(Points(parallels[1])[0], Points(parallels[1])[1]);
        AssertOn(line, Positions(parallels[1]).Append(new Vector3(11, 2)).ToArray());
        Assert.Equal(10, line.centre - line.radius, 3);
    }

    [Fact]
    public void CircleFrom3PointsOnOneVerticalStaysHiddenAndTheFrameGoesOn()
    {
        // A circle, hyperbolic or Euclidean, meets a vertical line at most twice, so no circle
        // fits these three points; the circle object is expected to exist but stay inactive.
        Build("CircleFrom3PointsMode", (1, 1), (1, 2), (1, 3));
        // Run asserts that every command returns an empty string, so building this line also
        // checks that the failed circle did not disturb later input.
        Build("StandardLineMode", (2, 2), (5, 1));
        Assert.False(host.Objects().Single(o => o.GetComponent<WhatIsThat>().what == GetObjectType.circle).activeSelf);
        AssertOn(Semicircle(A, B), Positions(Assert.Single(Shown(GetObjectType.line))));
    }

    [Fact]
    public void TwoLinesMeetInOnePoint()
    {
        Vector3 c = new Vector3(2, 1), d = new Vector3(5, 2.5f);
        Build("StandardLineMode", (2, 2), (5, 1));
        // CD's semicircle has centre (4 + 1 − 25 − 6.25)/(−6) = 4.375 and radius √6.640625 ≈
        // 2.577.
        Build("StandardLineMode", (2, 1), (5, 2.5));
        // (4, 2) lies on AB's semicircle and the second click on CD's, so each click picks one
        // line.
        Build("IntersectMode", (4, 2), (4.5, Over(Semicircle(c, d), 4.5)));
        Vector3 point = Assert.Single(Built());
        AssertOn(Semicircle(A, B), point);
        AssertOn(Semicircle(c, d), point);
    }

    [Fact]
    public void LineAndCircleMeetInTwoPoints()
    {
        Vector3 centre = new Vector3(12, 1), onCircle = new Vector3(12, 3), c = new Vector3(11, 0.5f), d = new Vector3(13, 0.5f);
        // The circle about (12, 1) through (12, 3) has cosh r = 5/3. It is the Euclidean circle
        // with centre (12, 5/3) and radius 4/3, spanning y from 1/3 to 3 over x = 12. The line's
        // semicircle has centre 12 and radius √1.25 ≈ 1.118. Its top lies inside that circle and
        // its ends lie outside, so they cross twice.
        Build("StandardCircleMode", (12, 1), (12, 3));
        Build("StandardLineMode", (11, 0.5), (13, 0.5));
        Build("IntersectMode", (12, 3), (12, Over(Semicircle(c, d), 12)));
        List<Vector3> points = Built();
        Assert.Equal(2, points.Count);
        AssertOn(Semicircle(c, d), points.ToArray());
        Assert.All(points, p => Assert.Equal(Distance(centre, onCircle), Distance(centre, p), 3));
    }

    [Fact]
    public void TwoCirclesMeetInTwoPoints()
    {
        Vector3 centre1 = new Vector3(12, 7), centre2 = new Vector3(13, 7), on1 = new Vector3(12, 8), on2 = new Vector3(13, 8);
        Build("StandardCircleMode", (12, 7), (12, 8));
        Build("StandardCircleMode", (13, 7), (13, 8));
        // Both radii are acosh(1 + 1/112); the clicks at (12, 8) and (13, 8) lie on the first and
        // second circle.
        Build("IntersectMode", (12, 8), (13, 8));
        List<Vector3> points = Built();
        Assert.Equal(2, points.Count);
        Assert.All(points, p => Assert.Equal(Distance(centre1, on1), Distance(centre1, p), 3));
        Assert.All(points, p => Assert.Equal(Distance(centre2, on2), Distance(centre2, p), 3));
    }

    [Fact]
    public void ArcOverItsRightmostPointMeetsAVerticalLine()
    {
        Build("StandardArcMode", (4, 6), (5, 6), (3, 6));
        Build("StandardLineMode", (4, 1), (4, 2));
        // The vertical x = 4 meets the full circle at about 7.087 and 5.08. Only the upper
        // crossing lies on the arc, so a single point is built.
        Build("IntersectMode", (5, 6), (4, 3));
        Vector3 point = Assert.Single(Built());
        Assert.Equal(4, point.x, 3);
        Assert.Equal(7.087, point.y, 3);
    }
}
