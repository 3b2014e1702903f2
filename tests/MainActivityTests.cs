/*
 * Runs the stub Activity.Main with a tap sequence, captures what it prints and checks the printed
 * page loads and activity starts. Run swaps the console for a fresh writer on each call, so [^1]
 * is the last action taken.
 */
using System;
using System.IO;
using Android.Content;
using Xunit;

public class MainActivityTests
{
    static string[] Run(params string[] taps)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Android.App.Activity.Main(taps);
        // TrimEnd drops the final newline, so the split leaves no empty last entry for [^1] to
        // pick.
        return output.ToString().TrimEnd().Split('\n');
    }

    [Fact]
    public void LaunchLoadsPageWithHiddenTrackerAndRedirect()
    {
        string page = string.Join("\n", Run());
        Assert.Contains("<iframe src='https://www.link-tracker.example/association-site/'", page);
        Assert.Contains("window.location.href = 'https://www.association-site.example/'", page);
    }

    [Fact]
    public void HomeButtonLoadsSite() => Assert.Equal("load https://www.association-site.example/", Run("buttonHome")[^1]);

    [Theory]
    [InlineData("mailto:info@example.org", Intent.ActionSendto)]
    [InlineData("tel:+31201234567", Intent.ActionDial)]
    [InlineData("https://wa.me/31612345678", Intent.ActionView)]
    [InlineData("https://chat.whatsapp.com/invite", Intent.ActionView)]
    public void LinkStartsItsApp(string url, string action) => Assert.Equal($"start {action} {url}", Run(url)[^1]);

    [Fact]
    public void LinkWhoseAppIsMissingStartsNothing()
    {
        // Without ActionDial, ResolveActivity gives null. Output equal to a plain launch means the
        // tap printed nothing, and finally restores the shared set.
        PackageManager.Actions.Remove(Intent.ActionDial);
        try { Assert.Equal(Run(), Run("tel:+31201234567")); }
        finally { PackageManager.Actions.Add(Intent.ActionDial); }
    }

    [Fact]
    public void OtherLinkLoadsInWebView() => Assert.Equal("load https://www.association-site.example/contact", Run("https://www.association-site.example/contact", "rotate")[^1]);
}
