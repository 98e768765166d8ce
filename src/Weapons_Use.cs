/*
 * Three weapon-use states, with Normal as the default zero value.
 */
using UnityEngine;

public enum Weapons_Use
{
    Normal,
    Shield,
    Die
}
