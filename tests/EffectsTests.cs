using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests : Fresh
{
    /// <summary>
    /// Builds an effect that starts off, with one particle system of the given duration and the
    /// auto-destruct script. onlyDeactivate chooses between switching the object off and destroying
    /// it; the test checks both cases.
    /// </summary>
    static GameObject Effect(string name, float duration, bool onlyDeactivate)
    {
        GameObject effect = Scenes.Make(name, null, false);
        effect.AddComponent<ParticleSystem>().duration = duration;
        effect.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = onlyDeactivate;
        return effect;
    }

    [Fact]
    public void EffectGoesOnceItsParticlesAndItsChildrensAreGone()
    {
        // Hit's own system lasts 1 s, so it is still there at 0.9 s and destroyed by 1.4 s.
        // Spark's own system ends at 0.2 s, but its Trail child lasts 1.2 s, so Spark must still
        // be active at 0.9 s: children keep an effect alive.
        GameObject destroyed = Effect("Hit", 1, false), deactivated = Effect("Spark", 0.2f, true);
        Scenes.Make("Trail", deactivated).AddComponent<ParticleSystem>().duration = 1.2f;
        destroyed.SetActive(true);
        deactivated.SetActive(true);
        destroyed.GetComponent<ParticleSystem>().Play(true);
        deactivated.GetComponent<ParticleSystem>().Play(true);
        Engine.Frame(0.9f);
        Assert.True(destroyed);
        Assert.True(deactivated.activeSelf);
        Engine.Frame(0.5f);
        Assert.False(destroyed);
        // Spark is only deactivated, never destroyed, so the object still exists here; by 1.9 s it
        // has been switched off.
        Assert.True(deactivated);
        Engine.Frame(0.5f);
        Assert.False(deactivated.activeSelf);
    }

    [Fact]
    public void AutoRotateTurnsAtItsRate()
    {
        CFX_AutoRotate spinner = Scenes.Make("Spinner").AddComponent<CFX_AutoRotate>();
        spinner.rotation = new Vector3(0, 90, 0);
        // Ten 0.1 s frames at 90 degrees a second about y add up to 90 degrees. eulerAngles reads
        // back in [0, 360) and is checked to two decimal places.
        for (int i = 0; i < 10; i++)
            Engine.Frame(0.1f);
        Assert.Equal(90, spinner.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void EmptyEffectParentIsRemoved()
    {
        GameObject empty = Scenes.Make("Empty"), parent = Scenes.Make("Parent");
        empty.AddComponent<CFX_AutodestructWhenNoChildren>();
        parent.AddComponent<CFX_AutodestructWhenNoChildren>();
        GameObject child = Scenes.Make("Child", parent);
        // After one frame the script has removed the object with no children and kept Parent,
        // which has one child.
        Engine.Frame(0.1f);
        Assert.False(empty);
        Assert.True(parent);
        // Once the child is destroyed, the next frame finds Parent empty and removes it too.
        Object.Destroy(child);
        Engine.Frame(0.1f);
        Assert.False(parent);
    }

    [Fact]
    public void RandomDirectionFallsBetweenMinAndMax()
    {
        CFX_Demo_RandomDir random = Scenes.Make("Random").AddComponent<CFX_Demo_RandomDir>();
        random.min = new Vector3(0, 40, 0);
        random.max = new Vector3(0, 50, 0);
        Engine.Frame(0.1f);
        // The stub wraps eulerAngles into [0, 360), so a y between 40 and 50 reads back as it is.
        Assert.InRange(random.transform.eulerAngles.y, 40f, 50f);
    }

    [Fact]
    public void RandomTranslateFliesAlongItsAxisAndFallsWithGravity()
    {
        CFX_Demo_RandomDirectionTranslate flying = Scenes.Make("Flying").AddComponent<CFX_Demo_RandomDirectionTranslate>();
        CFX_Demo_RandomDirectionTranslate falling = Scenes.Make("Falling").AddComponent<CFX_Demo_RandomDirectionTranslate>();
        falling.gravity = true;
        // One 1 s frame. The plain mover stays on x and y 0 and moves forward along z; the test
        // only bounds that distance to 0.01..30. The gravity one falls by the stub's
        // Physics.gravity, so its y reaches -9.81.
        Engine.Frame(1);
        Vector3 flown = flying.transform.position;
        Assert.Equal(new[] { 0f, 0f }, new[] { flown.x, flown.y });
        Assert.InRange(flown.z, 0.01f, 30f);
        Assert.Equal(-9.81f, falling.transform.position.y, 3);
    }

    [Fact]
    public void CameraCirclesItsCentreUntilPaused()
    {
        CFX_Demo_RotateCamera camera = Scenes.Make("Camera").AddComponent<CFX_Demo_RotateCamera>();
        camera.rotationCenter = Scenes.Make("Centre").transform;
        camera.rotationCenter.position = new Vector3(0, 0, 10);
        camera.speed = 90;
        // At speed 90, one second is a quarter turn about the centre. Starting from the origin,
        // the camera's offset (0, 0, -10) from (0, 0, 10) turns about y to (-10, 0, 0), which puts
        // it at (-10, 0, 10). Rounding to three places absorbs float error from the trigonometry.
        Engine.Frame(1);
        Vector3 at = camera.transform.position;
        Assert.Equal(new[] { -10f, 0f, 10f }, new[] { at.x, at.y, at.z }.Select(v => (float)System.Math.Round(v, 3)));
        // rotating is static and shared by every camera, and Fresh's constructor sets it back to
        // true before each test.
        CFX_Demo_RotateCamera.rotating = false;
        Engine.Frame(1);
        Assert.Equal(at, camera.transform.position);
    }

    [Fact]
    public void ChildSystemsRestartTogetherAfterOneFrame()
    {
        GameObject effect = Scenes.Make("Effect", null, false);
        ParticleSystem[] systems = { Scenes.Make("A", effect).AddComponent<ParticleSystem>(), Scenes.Make("B", effect).AddComponent<ParticleSystem>() };
        effect.AddComponent<CFX_ShurikenThreadFix>();
        effect.SetActive(true);
        // Right after activation both child systems have emission off and are not alive. One frame
        // later both emit and are alive, each checked on its own with IsAlive(false).
        Assert.All(systems, s => Assert.False(s.enableEmission || s.IsAlive(false)));
        Engine.Frame(0.1f);
        Assert.All(systems, s => Assert.True(s.enableEmission && s.IsAlive(false)));
    }

    [Fact]
    public void CameraPathWaitsForTheUpArrowWithItsInfoPanel()
    {
        GameObject camera = Scenes.Make("Camera", null, false);
        SWS.splineMove move = camera.AddComponent<SWS.splineMove>();
        move.waypoints = new[] { new Vector3(0, 0, 10), new Vector3(10, 0, 10) };
        move.speed = 10;
        camera.AddComponent<CameraInputDemo>().ShowInformation("Press Up to fly");
        camera.SetActive(true);
        // Two frames without input: the panel text is drawn and the camera has not left the
        // origin.
        Engine.Frame(0.5f);
        Engine.Frame(0.5f);
        Assert.Contains("Press Up to fly", Engine.Gui);
        Assert.Equal(Vector3.zero, camera.transform.position);
        // The up arrow starts the path, and the panel is gone from the next frame's GUI list.
        Engine.KeyDown(KeyCode.UpArrow);
        Engine.Frame(0.5f);
        Assert.DoesNotContain("Press Up to fly", Engine.Gui);
        Engine.Frame(1.5f);
        Assert.Equal(new Vector3(5, 0, 10), camera.transform.position);
    }

    [Fact]
    public void TestHooksReachTheStandInsAndAPurchaseFails()
    {
        exampleScript hooks = Scenes.Make("Hooks").AddComponent<exampleScript>();
        Engine.Frame(0.1f);
        hooks.purchaseIAppItem();
        Assert.Contains(Engine.Log, l => l.StartsWith("Purchase Cancelled with SKU::"));
        Assert.False((bool)typeof(exampleScript).GetField("purchaseSuccess", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(hooks));
        hooks.showRewardedVideo();
        Assert.Contains("Rewarded Video Ad Shown...User shall be reawarded Here.", Engine.Log);
        // The remaining hooks assert nothing; the test only requires that none of them throws.
        hooks.showBanner();
        hooks.hideBanner();
        hooks.showExitAd();
        hooks.showPauseAd();
        hooks.showGamePlayAd();
        hooks.showMainMenu();
        hooks.logEvent();
        hooks.sendFeedbackEmail();
        hooks.rateApp();
        hooks.showAcievements();
        hooks.showLeaderboard();
    }
}
