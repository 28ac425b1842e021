using System.IO;
using System.Linq;

using UnityEngine;
using Xunit;

// The engine stand-in's state is global, so test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays scripts in the player stand-in's placeholder scene and returns what it printed.</summary>
internal sealed class Scene
{
    private readonly StringWriter _output = new StringWriter();
    private readonly Player _player;

    public Scene(params string[] scripts)
    {
        StandIn.Reset();
        StandIn.Output = _output;
        _player = new Player(scripts);
    }

    public string Output
    {
        get { return _output.ToString(); }
    }

    public static GameObject Find(string name)
    {
        return StandIn.Scene.First(g => g.name == name);
    }

    /// <summary>Hides an object as the real scene starts it, so the game has to show it.</summary>
    public Scene Hide(params string[] names)
    {
        foreach (string name in names)
        {
            Find(name).GetComponent<CanvasGroup>().alpha = 0;
        }
        return this;
    }

    public string Play(params string[] commands)
    {
        int start = _output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            _player.Execute(command);
        }
        return Output.Substring(start);
    }
}
