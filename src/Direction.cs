/*
 * Integer codes for the four movement directions used by the zombie scripts.
 */
using UnityEngine;

public class Direction
{
    public const int UP = 0;
    public const int DOWN = 1;
    public const int RIGHT = 2;
    public const int LEFT = 3;
}
