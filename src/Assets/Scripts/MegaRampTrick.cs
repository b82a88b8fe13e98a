/*
 * Holds the data for one trick: name, rotation, phase, duration, switch value, input ids and
 * repetition counts. Each instance starts not completed, with its done-count left at the default
 * zero.
 */
using UnityEngine;

public class MegarampTrick
{
    public string trickName;
    public float rotation;
    public E_TRICK_PHASE gamePhase;
    public float duration;
    public bool completed;
    public E_TRICK_SWITCH trickSwitch;
    /// <summary>
    /// ids[0] = button, ids[1] = direction
    /// </summary>
    public int[] trickIds;
    public int numberOfTimesToDoTrick;
    public int currentNumberOfTimesTheTrickGotDone;

    /// <summary>
    /// Sets the required repetition count to 1. The seven-argument overload takes that count from
    /// the caller.
    /// </summary>
    public MegarampTrick(string name, float rot, E_TRICK_PHASE phase, float dur, E_TRICK_SWITCH trickSwitch, int[] ids)
    {
        this.trickName = name;
        this.rotation = rot;
        this.gamePhase = phase;
        this.duration = dur;
        this.completed = false;
        this.trickSwitch = trickSwitch;
        // Keeps the caller's array reference rather than a copy, so later edits to that array show
        // up here.
        this.trickIds = ids;
        this.numberOfTimesToDoTrick = 1;
    }

    public MegarampTrick(string name, float rot, E_TRICK_PHASE phase, float dur, E_TRICK_SWITCH trickSwitch, int[] ids, int numberOfTimesToDoTrick)
    {
        this.trickName = name;
        this.rotation = rot;
        this.gamePhase = phase;
        this.duration = dur;
        this.completed = false;
        this.trickSwitch = trickSwitch;
        this.trickIds = ids;
        this.numberOfTimesToDoTrick = numberOfTimesToDoTrick;
    }
}
