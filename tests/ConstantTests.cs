using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ConstantTests : SceneTest
{
    const string Text = "android.intent.extra.TEXT";

    [Fact]
    public void CheckPackageAppIsPresentLooksAtTheInstalledPackages()
    {
        // The package list is static device state, and SceneTest's constructor does not reset it,
        // so the test replaces it with a known list.
        AndroidDevice.installedPackages.Clear();
        AndroidDevice.installedPackages.AddRange(new[] { "com.android.chrome", "com.whatsapp" });
        Assert.True(Constant.checkPackageAppIsPresent("com.whatsapp"));
        Assert.False(Constant.checkPackageAppIsPresent("com.twitter.android"));
    }

    [Fact]
    public void ShareImageSendsThePngWithTheMessageAndWithoutOneTheTextAlone()
    {
        // A 4 by 4 texture is enough, because the test checks only the file's leading bytes and
        // where it was written.
        Constant.ShareImage("https://example.com/game", "Play this", new Texture2D(4, 4));
        AndroidJavaObject intent = AndroidDevice.startedActivities.Last();
        Assert.Equal("android.intent.action.SEND", intent.Get<string>("action"));
        Assert.Equal("Play this\nhttps://example.com/game", intent.Get<string>(Text));
        Assert.Equal("image/png", intent.Get<string>("type"));
        string uri = intent.Get<AndroidJavaObject>("android.intent.extra.STREAM").Call<string>("toString");
        Assert.StartsWith("file://" + Application.persistentDataPath, uri);
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(uri.Substring(7)).Take(4));

        // With no texture, the intent has no stream extra and goes out as plain text, but it
        // carries the same message-then-link text.
        Constant.ShareImage("https://example.com/game", "Play this");
        intent = AndroidDevice.startedActivities.Last();
        Assert.Null(intent.Get<AndroidJavaObject>("android.intent.extra.STREAM"));
        Assert.Equal("Play this\nhttps://example.com/game", intent.Get<string>(Text));
        Assert.Equal("text/plain", intent.Get<string>("type"));
    }

    [Fact]
    public void SocialLinksOpenThePageOfTheStudioChosen()
    {
        // GameIsFromFensaNex is static, so each half of the test sets it before calling the two
        // link helpers.
        Constant.GameIsFromFensaNex = true;
        Constant.GotoTwitter();
        Assert.Equal("https://twitter.com/example_studio_one", Application.lastOpenedURL);
        Constant.Likeus();
        Assert.Equal("https://www.facebook.com/example-studio-one", Application.lastOpenedURL);

        Constant.GameIsFromFensaNex = false;
        Constant.GotoTwitter();
        Assert.Equal("https://twitter.com/example_studio_two", Application.lastOpenedURL);
        Constant.Likeus();
        Assert.Equal("https://www.facebook.com/example-studio-two", Application.lastOpenedURL);
    }
}
