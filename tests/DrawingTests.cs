using System.Linq;
using UnityEngine;
using Xunit;

public class DrawingTests : Scene
{
    [Fact]
    public void LineThroughTwoPointsIsTheirSemicircle()
    {
        Build("StandardLineMode", (2, 2), (5, 1));
        GameObject line = Assert.Single(Shown(GetObjectType.line));
        Vector3[] positions = Positions(line);
        (double centre, double radius) = AssertOnSemicircle(positions, new Vector3(2, 2), new Vector3(5, 1));
        Assert.Equal(3, centre, 3);
        Assert.Equal(centre + radius, positions.Max(p => p.x), 3);
        Assert.Equal(centre - radius, positions.Min(p => p.x), 3);
    }
}
