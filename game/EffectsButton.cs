/*
 * Adds nothing to ProgressButton and differs from it only by type name.
 */
using UnityEngine;

public class EffectsButton : ProgressButton
{
}
