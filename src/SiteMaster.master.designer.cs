using System.Web.UI.WebControls;

public partial class SiteMaster
{
    protected ContentPlaceHolder HeadContent;
    protected LoginView HeadLoginView;
    protected Menu NavigationMenu;
    protected ContentPlaceHolder MainContent;
}
