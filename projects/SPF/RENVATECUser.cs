/*
 * Wraps a user IObject and exposes its name and its ISPFLoginUser interface, which is null when
 * the interface found is not an ISPFLoginUser.
 */
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Model;

/* This class mimics a MMC user object.
 * */
public class RENVATECUser
{
    private IObject mobjUser = null;

    public RENVATECUser(IObject user)
    {
        mobjUser = user;
    }
    public string Name
    {
        get
        {
            return mobjUser.Name;
        }
    }
    public ISPFLoginUser LoginUser
    {
        get
        {
            return mobjUser.Interfaces["ISPFLoginUser"] as ISPFLoginUser;
        }
    }
}
