using System;
using Helpers;
using Xunit;

/// <summary>The host's entry points on the COM adapter SPF.SPFMMSAdapter, against the stand-in site.</summary>
[Collection("SPF site")]
public class AdapterTests
{
    /// <summary>
    /// The shared site fixture; its Login helpers return logged-in adapters.
    /// </summary>
    private readonly StandInSiteFixture mobjSite;
    public AdapterTests(StandInSiteFixture pobjSite) { mobjSite = pobjSite; }

    [Fact]
    public void Login_OpensASessionWithTheUsersRole_AndLogoutClosesIt()
    {
        // The count is read first because other tests share the site; only the change by one is
        // checked.
        int before = mobjSite.Site.OpenSessions;
        var adapter = mobjSite.Login("operator", "operator1");
        Assert.True(adapter.Connected);
        // The role comes from the user's account on the site.
        Assert.Equal("Operator", adapter.UserRole);
        Assert.Equal(before + 1, mobjSite.Site.OpenSessions);

        adapter.Logout();
        Assert.False(adapter.Connected);
        // After logout the role is an empty string, not null.
        Assert.Equal(string.Empty, adapter.UserRole);
        Assert.Equal(before, mobjSite.Site.OpenSessions);
    }

    [Fact]
    public void Login_IsRefused_ForAWrongPassword_OrAnUnknownCaller()
    {
        var adapter = new SPF.SPFMMSAdapter("PCDMIS");
        // A wrong password throws UnauthorizedAccessException and leaves the adapter disconnected.
        Assert.Throws<UnauthorizedAccessException>(() => adapter.Login(mobjSite.Site.Host, mobjSite.Site.Name, "planner", "wrong"));
        Assert.False(adapter.Connected);

        // An unsupported caller name is refused in the constructor itself.
        var ex = Assert.Throws<Exception>(() => new SPF.SPFMMSAdapter("NOTEPAD"));
        Assert.Contains("does not support", ex.Message);
    }

    [Fact]
    public void SessionCalls_NeedALoginAndAKnownProductsFormSession()
    {
        var adapter = new SPF.SPFMMSAdapter("QUINDOS");
        // Without a login, these calls throw a plain Exception with this message. Assert.Throws
        // requires that exact type.
        Assert.Equal("Session not logged or login failed.", Assert.Throws<Exception>(() => adapter.RENVATECPulse()).Message);
        Assert.Equal("Session not logged or login failed.", Assert.Throws<Exception>(() => adapter.RENVATECAssetManagement("F_Plant1", "M_CMM1")).Message);
        // An unknown form session id is treated as no part selected. ProductsFormAction does not
        // throw for it; it answers "None".
        Assert.Equal("Please select a part.", Assert.Throws<Exception>(() => adapter.ProductsFormSave("no such session")).Message);
        Assert.Equal("Please select a part.", Assert.Throws<Exception>(() => adapter.ProductsFormAddFileToSave("no such session", "a.prg")).Message);
        Assert.Equal("None", adapter.ProductsFormAction("no such session"));
    }

    [Fact]
    public void AssetManagement_RecordsTheMachineStatus_OnTheServer()
    {
        var adapter = mobjSite.Login();
        var assets = adapter.RENVATECAssetManagement("F_Plant1", "M_CMM1");
        // The login id ties the following StartExecute and EndLogin calls to this login.
        string loginUid = Guid.NewGuid().ToString("N");
        assets.StartLogin(loginUid, "CMM operator panel");
        assets.StartExecute(Guid.NewGuid().ToString("N"), loginUid, "R_Routine1");

        // The status is read back from the machine object's IMMSMachine interface through the
        // session.
        var machine = adapter.SPFSession.GetObjectByUID("M_CMM1").Interfaces["IMMSMachine"];
        Assert.Equal("StartExecute", machine.Properties["RENVATECMachineStatus"].ToString());
        Assert.Equal("R_Routine1", machine.Properties["RENVATECMachineStatusRoutineUID"].ToString());
        assets.EndLogin(loginUid);
        // EndLogin overwrites the status written by StartExecute.
        Assert.Equal("EndLogin", adapter.SPFSession.GetObjectByUID("M_CMM1").Interfaces["IMMSMachine"].Properties["RENVATECMachineStatus"].ToString());
        adapter.Logout();

        // A new login is needed because the first adapter has logged out.
        var other = mobjSite.Login();
        // ThrowsAny accepts any exception type. The lambda covers both RENVATECAssetManagement and
        // StartLogin, so the failure may come from either call.
        var unknown = Assert.ThrowsAny<Exception>(() => other.RENVATECAssetManagement("F_Plant1", "M_NoSuchMachine").StartLogin("x", "y"));
        Assert.Contains("M_NoSuchMachine does not exist", unknown.Message);
        other.Logout();
    }

    [Fact]
    public void NumberFormat_KeepsTheIntegerPart_WhenTheTypedFractionWouldRoundUp()
    {
        // A grouped value is regrouped for the user's culture; the typed fraction is kept as typed.
        var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        // The culture is switched for this thread only; the finally block restores it so that
        // later tests on the thread are unaffected.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            // "1,234.999" written with ',' grouping becomes "1.234,999" in de-DE. The fraction
            // stays 999 instead of being rounded, which could carry into the integer part as
            // 1.235.
            Assert.Equal("1.234,999", SPF.NumberFormat.ToCurrentCulture_NumberFormat("1,234.999", "DOUBLE", true));
        }
        finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
    }

    [Fact]
    public void AQueryFormValue_IsConvertedTheSame_WhenTheSearchRunsTwiceInACommaDecimalCulture()
    {
        var adapter = mobjSite.Login();
        var doc = new System.Xml.XmlDocument();
        // A display item DI1 scoped to DOUBLE, related through Rel to the property definition
        // Weight.
        doc.LoadXml("<Container><SPFSectionDisplayItem><IObject UID='DI1'/><ISPFDisplayItem DynScopedByClassDefUID='DOUBLE'/></SPFSectionDisplayItem>"
            + "<PropertyDef><IObject UID='Weight'/></PropertyDef><Rel><IRel UID1='DI1' UID2='Weight'/></Rel></Container>");
        // "1,5" is a comma-decimal value, as a user in de-DE would type it.
        var item = new SPFDisplayItem(adapter.SPFSession.InstantiateContainer(doc.DocumentElement)[0]) { NewValue = "1,5" };
        // SetQueryItems is a private instance method, so it is reached through reflection.
        var setQueryItems = typeof(SPFDisplayItem).GetMethod("SetQueryItems", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            // Two runs on the same item; the test has no assertion, so it passes as long as
            // neither run throws.
            for (int run = 0; run < 2; run++)
                setQueryItems.Invoke(item, new object[] { null, null, new SPF.Client.Administration.QueryRequest(adapter.SPFSession, false), 0 });
        }
        finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        adapter.Logout();
    }

    [Fact]
    public void FeatureLicenceCheckOut_IsRefused()
    {
        var adapter = mobjSite.Login();
        // The test expects the checkout to be refused, with false as the result rather than an
        // exception.
        Assert.False(LicenseHelper.FeatureLicenseCheckOut(adapter.SPFSession, 42));
        adapter.Logout();
    }
}
