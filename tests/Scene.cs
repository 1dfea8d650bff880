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
    protected readonly Host host = new Host();

    // At the start the view shows x from 0 and y from 0, 60 pixels a unit.
    protected static string At(double x, double y) => FormattableString.Invariant($"{x * 60} {y * 60}");

    protected void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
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
        return host.Objects().Where(o => o.activeSelf && o.GetComponent<WhatIsThat>().what == what).ToList();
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
        return Math.Acosh(1 + (dx * dx + dy * dy) / (2.0 * p.y * q.y));
    }

    /// <summary>Asserts that every drawn position lies on the semicircle centred on the x-axis through p and q; returns its centre and radius.</summary>
    protected static (double centre, double radius) AssertOnSemicircle(Vector3[] positions, Vector3 p, Vector3 q)
    {
        double centre = (p.x * p.x + p.y * p.y - q.x * q.x - q.y * q.y) / (2.0 * (p.x - q.x));
        double radius = Math.Sqrt((p.x - centre) * (p.x - centre) + p.y * p.y);
        Assert.True(positions.Length > 2);
        Assert.All(positions, s => Assert.Equal(radius, Math.Sqrt((s.x - centre) * (s.x - centre) + s.y * s.y), 3));
        return (centre, radius);
    }
}
