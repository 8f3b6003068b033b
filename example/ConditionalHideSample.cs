// A script of the kind that uses ConditionalHide, for the example's `inspect` command: one field for
// each setting. _target is a Camera so that the prefab fills it and `set _target <object without a
// Camera>` empties it again.
using UnityEngine;

public class ConditionalHideSample : MonoBehaviour
{
    public bool _source;
    public Camera _target;

    [ConditionalHide("_source")]
    public int _speed = 3;

    [ConditionalHide("_source", true)]
    public string _title = "boss";

    [ConditionalHide("_source", false, true)]
    public float _delay = 1.5f;

    [ConditionalHide("_source", ConditionalSourceField2 = "_target")]
    public int _damage = 10;
}
