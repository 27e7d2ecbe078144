/*
 * Stores an inclusive float interval that can be widened and is ordered by its lower bound.
 */
using UnityEngine;
using System;
using System.Linq;

public sealed class Light2DMinMax : IComparable<Light2DMinMax>
{
    public Light2DMinMax()
    {

    }

    public Light2DMinMax(float min, float max)
    {
        this.Min = min;
        this.Max = max;
    }

    public float Min { get; set; }

    public float Max { get; set; }


    /// <summary>
    /// Only Min is compared, so (1,3) and (1,9) sort as equal.
    /// </summary>
    public int CompareTo(Light2DMinMax obj)
    {
        return this.Min.CompareTo(obj.Min);
    }

    public bool IsBetween(float val)
    {
        return val >= this.Min && val <= this.Max;
    }

    public bool IsBetween(Light2DMinMax minmax)
    {
        // Containment is inclusive, so (2,5) contains (2,5).
        return minmax.Min >= this.Min && minmax.Max <= this.Max;
    }

    /// <summary>
    /// For (2,5), Expand(7) gives (2,7), then Expand(1) gives (1,7).
    /// </summary>
    public void Expand(float val)
    {
        if (this.Max < val)
            this.Max = val;

        if (this.Min > val)
            this.Min = val;
    }

    public override string ToString()
    {
        return "(" + this.Min + ", " + this.Max + ")";
    }
}
