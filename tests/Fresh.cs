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

    /// <summary>The menu scene loaded again, as the host builds it after a load.</summary>
    protected static MenuScene ReloadMenu()
    {
        Application.LoadLevel(0);
        Engine.Frame(0.1f);
        MenuScene scene = Scenes.Menu();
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
