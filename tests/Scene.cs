using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The host's scene and input are one for the whole process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh scene of the example host, driven as a user would; world points are clicked where the view shows them.</summary>
public class Scene
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets its own host.
    /// </summary>
    protected readonly Host host = new Host();

    // At the start the view shows x from 0 and y from 0, 60 pixels a unit.
    protected static string At(double x, double y) => FormattableString.Invariant($"{x * 60} {y * 60}");

    protected void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            // Any text the host returns fails the test.
            Assert.Equal("", host.Run(command));
        }
    }

    protected void Click(double x, double y) => Run("click " + At(x, y));

    protected void Build(string mode, params (double x, double y)[] clicks)
    {
        Run("mode " + mode);
        foreach ((double x, double y) in clicks)
        {
            Click(x, y);
        }
    }

    protected List<GameObject> Shown(GetObjectType what)
    {
        // Hidden objects are not counted.
        return host.Objects().Where(o => o.activeSelf && o.GetComponent<WhatIsThat>().what == what).ToList();
    }

    /// <summary>The shown points that a construction built: they cannot be moved.</summary>
    protected List<Vector3> Built()
    {
        return Shown(GetObjectType.point).Where(p => p.GetComponent<WhatIsThat>().canMove == CanMove.not).Select(p => Points(p)[0]).ToList();
    }

    protected static Vector3[] Points(GameObject gameObject) => gameObject.GetComponent<WhatIsThat>().standardPoints;

    protected static Vector3[] Positions(GameObject line)
    {
        LineRenderer renderer = line.GetComponent<LineRenderer>();
        return Enumerable.Range(0, renderer.positionCount).Select(renderer.GetPosition).ToArray();
    }

    /// <summary>The hyperbolic distance in the half-plane.</summary>
    protected static double Distance(Vector3 p, Vector3 q)
    {
        double dx = p.x - q.x, dy = p.y - q.y;
        // Half-plane metric: acosh(1 + |p − q|² / (2·p.y·q.y)).
        return Math.Acosh(1 + (dx * dx + dy * dy) / (2.0 * p.y * q.y));
    }

    /// <summary>The semicircle centred on the x-axis through p and q.</summary>
    protected static (double centre, double radius) Semicircle(Vector3 p, Vector3 q)
    {
        // p.x must differ from q.x. For A (2, 2) and B (5, 1): (8 − 26) / −6 = 3, so the radius is
        // √5.
        double centre = (p.x * p.x + p.y * p.y - q.x * q.x - q.y * q.y) / (2.0 * (p.x - q.x));
        return (centre, Math.Sqrt((p.x - centre) * (p.x - centre) + p.y * p.y));
    }

    /// <summary>The height of the semicircle over x.</summary>
    protected static double Over((double centre, double radius) line, double x)
    {
        // x must lie within the radius of the centre, or the root is NaN.
        return Math.Sqrt(line.radius * line.radius - (x - line.centre) * (x - line.centre));
    }

    protected static void AssertOn((double centre, double radius) line, params Vector3[] points)
    {
        Assert.All(points, s => Assert.Equal(line.radius, Math.Sqrt((s.x - line.centre) * (s.x - line.centre) + s.y * s.y), 3));
    }

    /// <summary>Two semicircles centred on the x-axis meet at right angles.</summary>
    protected static void AssertRightAngle((double centre, double radius) a, (double centre, double radius) b)
    {
        // The circles are orthogonal when the squared radii sum to the squared distance between
        // the centres.
        Assert.Equal(a.radius * a.radius + b.radius * b.radius, (a.centre - b.centre) * (a.centre - b.centre), 2);
    }

    /// <summary>Every position drawn lies at the same hyperbolic distance from the centre as the point.</summary>
    protected static void AssertOnCircle(Vector3[] positions, Vector3 centre, Vector3 point)
    {
        // More than two positions, so a drawn outline is checked and not just a few points.
        Assert.True(positions.Length > 2);
        Assert.All(positions, s => Assert.Equal(Distance(centre, point), Distance(centre, s), 3));
    }
}
