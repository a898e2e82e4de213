using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a clean engine, with the game's static state as at launch.</summary>
public abstract class Fresh
{
    protected Fresh()
    {
        Engine.Reset();
        LoadingTimer.iterator = 0;
        CFX_Demo_RotateCamera.rotating = true;
    }

    /// <summary>Loads the level at this index and builds its scene, as the host does after a load.</summary>
    protected static T Load<T>(int index, System.Func<T> build)
    {
        Application.LoadLevel(index);
        Engine.Frame(0.1f);
        T scene = build();
        Engine.Frame(0.1f);
        return scene;
    }

    protected static void Enter(Component trigger, GameObject other)
    {
        trigger.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
    }

    protected static void Leave(Component trigger, GameObject other)
    {
        trigger.gameObject.SendMessage("OnTriggerExit", other.GetComponent<Collider>());
    }
}
