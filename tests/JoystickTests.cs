/*
 * Drives each joystick kind with pointer down, drag and up events built by At, then reads
 * Horizontal, Vertical and the private handle and background transforms. Stick resets the engine,
 * builds the joystick, optionally sets its kind, then runs one frame before handing it back.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>The sticks, as the phone's finger works them. Each stick's background starts at
/// 200, 200 with radius 100.</summary>
public class JoystickTests
{
    static Joystick Stick(System.Type type, JoystickType? joystickType = null)
    {
        Engine.Reset();
        // The joystick type comes from test data at run time, so the generic MakeJoystick is
        // closed over it by reflection.
        var stick = (Joystick)typeof(Scenes).GetMethod("MakeJoystick").MakeGenericMethod(type).Invoke(null, new object[] { "Stick" });
        // The kind is wired before Engine.Frame, so the first frame already runs with it.
        if (joystickType != null) Scenes.Wire(stick, "joystickType", joystickType.Value);
        Engine.Frame();
        return stick;
    }

    static PointerEventData At(float x, float y) => new PointerEventData { position = new Vector2(x, y) };

    [Fact]
    public void Drag_gives_input_within_one_shown_by_the_handle_and_zero_when_lifted()
    {
        var stick = Stick(typeof(FixedJoystick));
        // The press lands 50 right of the centre at 200, 200, which is half the radius of 100, so
        // Horizontal is 0.5.
        stick.OnPointerDown(At(250, 200));
        Assert.Equal(0.5f, stick.Horizontal, 3);
        Assert.Equal(0, stick.Vertical, 3);
        // 200, 500 is 300 above the centre, three radii away, yet Vertical stops at 1 and the
        // handle stops at the rim, 100 up.
        stick.OnDrag(At(200, 500));
        Assert.Equal(1, stick.Vertical, 3);
        Assert.Equal(100, Play.Get<RectTransform>(stick, "handle").anchoredPosition.y, 3);
        stick.OnPointerUp(At(200, 500));
        // After lifting, the input and the handle must both be exactly zero, not merely close.
        Assert.Equal(0, stick.Vertical);
        Assert.Equal(0, Play.Get<RectTransform>(stick, "handle").anchoredPosition.y);
    }

    [Theory]
    [InlineData(AxisOptions.Both, 0.6f, 0.8f)]
    [InlineData(AxisOptions.Horizontal, 0.6f, 0)]
    [InlineData(AxisOptions.Vertical, 0, 0.8f)]
    public void Axis_options_zero_the_other_axis(AxisOptions axis, float horizontal, float vertical)
    {
        var stick = Stick(typeof(FixedJoystick));
        Scenes.Wire(stick, "axisOptions", axis);
        // The offset from the centre is 60, 80, which is 0.6 and 0.8 of the radius and lies inside
        // the rim, so each axis keeps its own share.
        stick.OnPointerDown(At(260, 280));
        Assert.Equal(horizontal, stick.Horizontal, 3);
        Assert.Equal(vertical, stick.Vertical, 3);
    }

    /// <summary>The finger lands at 100, 100 and drags to 250, 100: one and a half radii from where a
    /// floating or dynamic background lands, so a dynamic one is dragged 50 after it.</summary>
    [Theory]
    [InlineData(typeof(FixedJoystick), null, true, 200, 200)]
    [InlineData(typeof(FloatingJoystick), null, false, 100, 100)]
    [InlineData(typeof(DynamicJoystick), null, false, 150, 100)]
    [InlineData(typeof(VariableJoystick), JoystickType.Fixed, true, 200, 200)]
    [InlineData(typeof(VariableJoystick), JoystickType.Floating, false, 100, 100)]
    [InlineData(typeof(VariableJoystick), JoystickType.Dynamic, false, 150, 100)]
    public void Each_stick_shows_and_moves_its_background_as_its_kind_says(System.Type type, JoystickType? joystickType, bool shownUntouched, float x, float y)
    {
        var stick = Stick(type, joystickType);
        var background = Play.Get<RectTransform>(stick, "background");
        // A fixed background is shown before any touch, while floating and dynamic ones stay
        // hidden until pressed.
        Assert.Equal(shownUntouched, background.gameObject.activeSelf);
        stick.OnPointerDown(At(100, 100));
        Assert.True(background.gameObject.activeSelf);
        stick.OnDrag(At(250, 100));
        Assert.Equal(new[] { x, y }, new[] { background.anchoredPosition.x, background.anchoredPosition.y });
        // The drag lies past the rim for every kind, so the input vector always has length 1.
        Assert.Equal(1, stick.Horizontal * stick.Horizontal + stick.Vertical * stick.Vertical, 3);
        stick.OnPointerUp(At(250, 100));
        Assert.Equal(shownUntouched, background.gameObject.activeSelf);
        Assert.Equal(0, stick.Horizontal);
    }
}
