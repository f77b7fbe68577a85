using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs registered actions once per game tick in ascending rank order. Deregistration is deferred
/// to the end of the tick, so objects can remove themselves or others while the list is being
/// walked.
/// </summary>
public class TickEvent : System.IComparable<TickEvent>, System.IEquatable<TickEvent>
{
    private event System.Action action;
    private int rank;

    public TickEvent(System.Action action, int rank)
    {
        this.action = action;
        this.rank = rank;
    }

    /// <summary>
    /// Reference equality, which List.Contains and Remove use.
    /// </summary>
    public bool Equals(TickEvent other)
    {
        return this == other;
    }

    public int CompareTo(TickEvent other)
    {
        return rank.CompareTo(other.rank);
    }

    public void Invoke()
    {
        action();
    }
}

public class TickEventEmitter
{
    private List<TickEvent> OnTick;

    private List<TickEvent> removeList;

    public TickEventEmitter()
    {
        OnTick = new List<TickEvent>();
        removeList = new List<TickEvent>();
    }

    public void Register(TickEvent te)
    {
        OnTick.Add(te);
        // List.Sort is not stable, so events with equal rank have no fixed order.
        OnTick.Sort();
    }

    public void Deregister(TickEvent te)
    {
        removeList.Add(te);
    }

    public void Invoke()
    {
        // Iterates a copy, so Register calls made during the tick do not break the enumeration.
        foreach(TickEvent te in OnTick.ToArray())
        {
            // An event deregistered earlier in the same tick is skipped; for example, a roamer
            // destroyed by a bullet does not act.
            if (!removeList.Contains(te))
                te.Invoke();
        }
        foreach(TickEvent te in removeList)
        {
            OnTick.Remove(te);
        }
        removeList.Clear();
    }
}
