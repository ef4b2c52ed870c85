using System.Web.UI.HtmlControls;

public partial class PregledModuls
{
    protected HtmlSelect cmbAutor;
    protected HtmlInputText naziv;
    protected HtmlSelect cmbZanr;
    protected HtmlInputText godina;
    protected HtmlSelect cmbIzdavac;
    protected HtmlInputText broj;
    protected HtmlSelect cmbGrupa;
    protected HtmlTextArea opisD;
    protected HtmlInputText Mode;
    protected HtmlInputText knjiga;
    protected HtmlForm form1;
}
