// Stand-in for the iTween tweening library: MoveTo and ScaleTo only. The tween is a component on
// the target that moves its position (or scale) to the hashtable's x, y and z in a straight line
// at "speed" units a second over the following frames; the easetype is not applied.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private bool _scale;
    private float _speed;
    private Vector3 _target;

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Begin(target, args, false);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Begin(target, args, true);
    }

    private static void Begin(GameObject target, Hashtable args, bool scale)
    {
        Vector3 from = scale ? target.transform.localScale : target.transform.position;
        iTween tween = target.AddComponent<iTween>();
        tween._scale = scale;
        tween._speed = Convert.ToSingle(args["speed"]);
        tween._target = new Vector3(Value(args, "x", from.x), Value(args, "y", from.y), Value(args, "z", from.z));
    }

    private static float Value(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    private void Update()
    {
        Vector3 current = _scale ? transform.localScale : transform.position;
        Vector3 left = _target - current;
        float step = _speed * Time.deltaTime;
        bool arrived = left.magnitude <= step;
        Vector3 next = arrived ? _target : current + left * (step / left.magnitude);
        if (_scale)
        {
            transform.localScale = next;
        }
        else
        {
            transform.position = next;
        }
        if (arrived)
        {
            Destroy(this);
        }
    }
}
