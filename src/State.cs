/*
 * Integer codes for the three states a ZombiesBehaviour can be in.
 */
using UnityEngine;

public class State
{
    public const int THINKING = 0;
    public const int WALKING = 1;
    public const int CHANGING = 2;
}
