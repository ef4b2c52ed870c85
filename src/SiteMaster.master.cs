/*
 * Master page code-behind whose load handler does nothing.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class SiteMaster : MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
