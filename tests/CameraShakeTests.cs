/*
 * Checks that key 1 (Alpha1) starts the OnKilled shake, which moves the camera's local pose less
 * each frame and then restores the exact starting position and rotation. It also checks that a
 * shake of a type without a setting, or one asked for while a shake is running, is ignored.
 */
using UnityEngine;
using Xunit;

public class CameraShakeTests : SceneTest
{
    private readonly GameObject camera = new GameObject("Camera");
    private readonly Vector3 origin = new Vector3(1, 2, 3);
    /// <summary>
    /// A rotation other than identity, so a restore to the default rotation would fail AtRest.
    /// </summary>
    private readonly Quaternion rotation = new Quaternion(0, 0.6f, 0, 0.8f);

    public CameraShakeTests()
    {
        // Intensity 0.25 with decay 1/16 moves the camera for four frames, then puts it back.
        camera.AddComponent<CameraShake>().settings.Add(
            new ShakeSetings { type = ShakeType.OnKilled, shake_decay = 0.0625f, baseShake_intensity = 0.25f });
        camera.transform.localPosition = origin;
        camera.transform.localRotation = rotation;
    }

    private bool AtRest()
    {
        return camera.transform.localPosition.Equals(origin) && camera.transform.localRotation.Equals(rotation);
    }

    [Fact]
    public void KeyOneShakesTheCameraLessEachFrameThenPutsItBack()
    {
        Frame(camera, KeyCode.Alpha1);
        float firstOffset = Vector3.Distance(camera.transform.localPosition, origin);
        for (int i = 0; i < 3; i++)
        {
            Assert.False(AtRest());
            Frame(camera);
        }
        float lastOffset = Vector3.Distance(camera.transform.localPosition, origin);
        Frame(camera);

        // 0.0625 is what remains of 0.25 after three decays of 0.0625.
        Assert.True(firstOffset <= 0.25f && lastOffset <= 0.0625f);
        Assert.True(AtRest());
    }

    [Fact]
    public void AShakeOfATypeWithNoEntryOrDuringAShakeIsIgnored()
    {
        Frame(camera, KeyCode.Alpha2);
        Assert.True(AtRest());

        Frame(camera, KeyCode.Alpha1);
        Frame(camera);
        // Frames 821, 822, 824, 825 and 826 are five, the count after which the first test is at
        // rest, so this call must not restart the shake.
        camera.GetComponent<CameraShake>().Shake(ShakeType.OnKilled);
        Frame(camera);
        Frame(camera);
        Frame(camera);

        Assert.True(AtRest());
    }
}
