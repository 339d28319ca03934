/*
 * Checks the login dialog opened by the adapter's parameterless Login. A FormDriver enters a wrong
 * password and dismisses the message box that follows. It then logs in with the right password,
 * and the test expects no recorded errors and a connected adapter.
 */
using System.Windows.Forms;
using Xunit;

/// <summary>The adapter's login dialog (SPFLogin), as the host opens it through Login().</summary>
[Collection("SPF site")]
public class LoginDialogTests
{
    private readonly StandInSiteFixture mobjSite;
    public LoginDialogTests(StandInSiteFixture pobjSite) { mobjSite = pobjSite; }

    /// <summary>
    /// Fills the four fields the dialog reads, always as planner, and presses btnLogIn, which
    /// throws if that button is disabled.
    /// </summary>
    private void LogIn(Form pobjForm, string pstrPassword)
    {
        FormDriver.Control<TextBox>(pobjForm, "txtBoxServerHost").Text = mobjSite.Site.Host;
        FormDriver.Control<TextBox>(pobjForm, "txtSiteName").Text = mobjSite.Site.Name;
        FormDriver.Control<TextBox>(pobjForm, "txtBoxUserName").Text = "planner";
        FormDriver.Control<TextBox>(pobjForm, "txtBoxPassword").Text = pstrPassword;
        FormDriver.Click(pobjForm, "btnLogIn");
    }

    [Fact]
    public void AWrongPassword_KeepsTheDialogOpen_AndTheRightOneLogsIn()
    {
        var adapter = new SPF.SPFMMSAdapter("VBCLIENT");
        // The message box step keeps FormDriver from closing that box as a stray one.
        var driver = new FormDriver()
            .On("SPFLogin", f => LogIn(f, "wrong"))
            .On("MessageBoxForm", f => FormDriver.ClickText(f, "OK"))
            .On("SPFLogin", f => LogIn(f, "planner1"));
        driver.Run(adapter.Login);
        Assert.Empty(driver.Errors);
        Assert.True(adapter.Connected);
        adapter.Logout();
    }
}
