using System.Linq;
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Input;
using Xunit;

public class InputActionTests
{
    [Fact]
    public void InputStepIsLoadedDescribedAndSaved()
    {
        var action = Program.Actions.Single(a => a.Tag == "aminput");
        Assert.Equal(new[] { "send_keystrokes", "hold_key", "release_key", "move_mouse", "click_mouse", "lock_input" },
            action.Activities.Select(a => a.Id));

        var (tagline, saved) = Program.Describe("<AMINPUT ACTIVITY=\"click_mouse\" CLICK=\"double\" BUTTON=\"right\" />");

        Assert.Equal("Click (double) the Right mouse button", tagline);
        Assert.Equal("<AMINPUT ACTIVITY=\"click_mouse\" BUTTON=\"right\" CLICK=\"double\" />", saved);
    }

    [Fact]
    public void EncryptedKeystrokesAreDecryptedOnLoadHiddenInTheTaglineAndEncryptedOnSave()
    {
        var context = new HostContext(new InputAction().GetActivity("send_keystrokes"));
        var encrypted = context.Encrypt("secret");
        Assert.Matches("^AM5.+aME$", encrypted);

        var (tagline, saved) = Program.Describe($"<AMINPUT ACTIVITY=\"send_keystrokes\" KEYSTROKES=\"{encrypted}\" />");

        Assert.DoesNotContain("secret", tagline);
        var keystrokes = AmlParam.Parse(saved).GetString("KEYSTROKES");
        Assert.True(context.IsEncrypted(keystrokes));
        Assert.Equal("secret", context.Decrypt(keystrokes));

        var binder = new SendKeystrokesBinder();
        binder.Load(AmlParam.Parse(saved), context);
        Assert.True(binder.IsKeystrokeEncryptionEnabled);
        Assert.Equal("secret", binder.Keystrokes);
    }

    [Theory]
    [InlineData("<AMINPUT ACTIVITY=\"send_keystrokes\" KEYSTROKES=\"a\" PREDELAY=\"100\" DELAYBETWEENKEYS=\"25\" />",
        "<AMINPUT ACTIVITY=\"send_keystrokes\" KEYSTROKES=\"a\" METHOD=\"simulate\" />")]
    [InlineData("<AMINPUT ACTIVITY=\"send_keystrokes\" KEYSTROKES=\"a\" METHOD=\"text\" STAYFOCUSED=\"YES\" DELAYBETWEENKEYS=\"5\" DOS=\"YES\" LOCKKEYBOARD=\"YES\" />",
        "<AMINPUT ACTIVITY=\"send_keystrokes\" KEYSTROKES=\"a\" METHOD=\"text\" LOCKKEYBOARD=\"YES\" />")]
    [InlineData("<AMINPUT ACTIVITY=\"move_mouse\" X=\"3\" Y=\"4\" DELAY=\"0\" />",
        "<AMINPUT ACTIVITY=\"move_mouse\" X=\"3\" Y=\"4\" RELATIVETO=\"window\" />")]
    public void SaveLeavesOutDefaultsAndOptionsTheMethodDoesNotUse(string step, string expected)
    {
        Assert.Equal(expected, Program.Describe(step).Saved);
    }

    [Fact]
    public void LegacyMoveAttributesWinAndAreSavedUnderTheNewNames()
    {
        var (tagline, saved) = Program.Describe("<AMINPUT ACTIVITY=\"move_mouse\" MOVEX=\"120\" MOVEY=\"45\" X=\"1\" Y=\"2\" />");

        Assert.Equal("Move mouse to 120, 45 relative to window", tagline);
        Assert.Equal("<AMINPUT ACTIVITY=\"move_mouse\" X=\"120\" Y=\"45\" RELATIVETO=\"window\" />", saved);
    }
}
