/*
 * Serves a form for entering or editing a book. Page_Load fills three dropdowns from lookup
 * tables, and in edit mode it also preselects values and fills the inputs from the book's row. The
 * query value "var" sets the mode: 0 means a new entry, and any other number is a book id stored
 * in session under "KorId". The static web methods return JSON arrays of ColumnsTable rows. Update
 * reads the session id, so an edit-mode Page_Load must have run earlier in the same session.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Data;
using System.Web.Script.Serialization;

public partial class PregledModuls : System.Web.UI.Page
{
   
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing "var" gives null, which Convert.ToInt32 turns into 0, so the page falls into
        // entry mode; non-numeric text throws FormatException.
        string mode = Request.QueryString.Get("var");
        // The knjiga input receives the raw query value.
        knjiga.Value = mode;
        if (Convert.ToInt32(mode) == 0)//Unos
        {
            // Resetting KorId to 0 means a later Update in this session no longer points at a book
            // opened earlier.
            HttpContext.Current.Session["KorId"] = 0;
            DataTable dt;
            BibliotekaDataAccess.GetZanr(out dt);
            cmbZanr.DataSource       = dt;
            // Each lookup table must have the id in column 0 and the display text in column 1.
            cmbZanr.DataTextField   = dt.Columns[1].ColumnName;
            cmbZanr.DataValueField  = dt.Columns[0].ColumnName;
            cmbZanr.DataBind();

            DataTable dt2;
            BibliotekaDataAccess.GetIzdavac(out dt2);
            cmbIzdavac.DataSource = dt2;
            cmbIzdavac.DataTextField = dt2.Columns[1].ColumnName;
            cmbIzdavac.DataValueField = dt2.Columns[0].ColumnName;
            cmbIzdavac.DataBind();

            DataTable dt3;
            BibliotekaDataAccess.GetGrupa(out dt3);
            cmbGrupa.DataSource = dt3;
            cmbGrupa.DataTextField = dt3.Columns[1].ColumnName;
            cmbGrupa.DataValueField = dt3.Columns[0].ColumnName;
            cmbGrupa.DataBind();
        }
        else//Update
        {
            // Stored as a boxed int because Update unboxes it with an (int) cast; storing a string
            // here would make that cast throw.
            HttpContext.Current.Session["KorId"] = Convert.ToInt32(mode);
            Mode.Value = mode;

            //Zanr
            DataTable dt;
            BibliotekaDataAccess.GetZanr(out dt);
            cmbZanr.DataSource = dt;
            cmbZanr.DataTextField = dt.Columns[1].ColumnName;
            cmbZanr.DataValueField = dt.Columns[0].ColumnName;
            cmbZanr.DataBind();

            DataTable dtKnjige;
            BibliotekaDataAccess.GetKnjigaById(Convert.ToInt32(mode), out dtKnjige); 
            // Response.End stops the request, so the Rows[0] accesses below never run on an empty
            // result.
            if (dtKnjige.Rows.Count == 0) { Response.StatusCode = 404; Response.End(); }
            // Column 11 of the book row holds the genre id, matched as text against the dropdown
            // values. This must follow DataBind, because the items exist only after binding. With
            // no match, the selection is left as it is.
            ListItem itemZanr = cmbZanr.Items.FindByValue(dtKnjige.Rows[0][11].ToString());
            if (itemZanr != null) itemZanr.Selected = true;
            //Izdavac
            DataTable dt2;
            BibliotekaDataAccess.GetIzdavac(out dt2);
            cmbIzdavac.DataSource = dt2;
            cmbIzdavac.DataTextField = dt2.Columns[1].ColumnName;
            cmbIzdavac.DataValueField = dt2.Columns[0].ColumnName;
            cmbIzdavac.DataBind();
            ListItem itemIzdavac = cmbIzdavac.Items.FindByValue(dtKnjige.Rows[0][12].ToString());
            if (itemIzdavac != null) itemIzdavac.Selected = true;
            //Grupa
            DataTable dt3;
            BibliotekaDataAccess.GetGrupa(out dt3);
            cmbGrupa.DataSource = dt3;
            cmbGrupa.DataTextField = dt3.Columns[1].ColumnName;
            cmbGrupa.DataValueField = dt3.Columns[0].ColumnName;
            cmbGrupa.DataBind();
            ListItem itemGrupa = cmbGrupa.Items.FindByValue(dtKnjige.Rows[0][13].ToString());
            if (itemGrupa != null) itemGrupa.Selected = true;

            //Prikaz
            naziv.Value = dtKnjige.Rows[0][1].ToString();
            // The text fields come from fixed column positions 4, 9 and 7, so reordering the
            // query's columns shifts which value lands in each input.
            opisD.Value = dtKnjige.Rows[0][4].ToString();
            broj.Value = dtKnjige.Rows[0][9].ToString();
            godina.Value = dtKnjige.Rows[0][7].ToString();
        }
    }
    [WebMethod]
    public static string Get(string id)
    {
        int knjiga;
        // An empty id becomes 0 instead of throwing. Null also yields 0 through Convert.ToInt32,
        // but other non-numeric text still throws.
        if (id == "")
        {
            knjiga = 0;
        }
        else
        {
            knjiga = Convert.ToInt32(id);
        }
        DataTable dt;
        BibliotekaDataAccess.GetPisciById(knjiga, out dt);

        List<ColumnsTable> total;
        total = new List<ColumnsTable>();

        // Each row keeps only its first three columns as strings, and col_3 stays null. For
        // example, row (5, Ime, Prezime) serializes as
        // {"col_0":"5","col_1":"Ime","col_2":"Prezime","col_3":null}.
        foreach (DataRow row in dt.Rows)
        {
            total.Add(new ColumnsTable()
            {
                col_0 = row[0].ToString(),
                col_1 = row[1].ToString(),
                col_2 = row[2].ToString()

            });


        }

        JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
        return jsSerializer.Serialize(total);
    }
    [WebMethod]
    public static string Save(string naziv,
                            int zanr,
                            int izdavac,
                            
                            string godina,
                            int grupa,

                            string broj,
                            string opisD)
    {
        int Vrati = 0;

        BibliotekaDataAccess dataAccess = new BibliotekaDataAccess();
        // The value returned by insertKnjiga goes back to the client as text in col_0.
        Vrati = dataAccess.insertKnjiga(naziv,zanr,izdavac,godina,grupa,broj,opisD);

        List<ColumnsTable> total;
        total = new List<ColumnsTable>();

        total.Add(new ColumnsTable()
            {
                col_0 = Vrati.ToString(),
               });


       
        JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
        return jsSerializer.Serialize(total);

    }
    [WebMethod]
    public static string Obrisi(string knjiga, string pisac)
    {
        // The reply is fixed at "1" whatever obrisi does; only an exception from the call changes
        // the outcome.
        String Vrati = "1";
      
        BibliotekaDataAccess dataAccess = new BibliotekaDataAccess();
        dataAccess.obrisi(Convert.ToInt32(knjiga), Convert.ToInt32(pisac));

        List<ColumnsTable> total;
        total = new List<ColumnsTable>();

        total.Add(new ColumnsTable()
        {
            col_0 = Vrati,
        });

        JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
        return jsSerializer.Serialize(total);

    }
    [WebMethod]
    public static string Update(
                            string naziv,
                            string opisD,
                            string godina,
                            int zanr,
                            int izdavac,
                            int grupa,
                            string broj
                           )
    {
        int Vrati = 0;
        // Unboxing needs KorId to have been set as an int by Page_Load; a missing key gives null,
        // and the cast then throws.
        int id = (int)HttpContext.Current.Session["KorId"];
        BibliotekaDataAccess dataAccess = new BibliotekaDataAccess();
        // The argument order differs from Save's insertKnjiga call, so keep it matched to
        // UpdateKnjige's parameter list.
        dataAccess.UpdateKnjige(id,naziv,opisD,godina,zanr,izdavac,grupa,broj);
        List<ColumnsTable> total;
        total = new List<ColumnsTable>();

        total.Add(new ColumnsTable()
        {
            col_0 = Vrati.ToString(),

        });
        JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
        return jsSerializer.Serialize(total);
    }
    [WebMethod]
    public static string unesiPiscaKnjigu(String knjiga,int pisac)
    {
        int Vrati = 0;


        BibliotekaDataAccess dataAccess = new BibliotekaDataAccess();
        // The book id arrives as a string and is converted here, while the writer id is already
        // bound as an int.
        dataAccess.unesiPiscaKnjigu(Convert.ToInt32(knjiga), pisac);
        List<ColumnsTable> total;
        total = new List<ColumnsTable>();

        total.Add(new ColumnsTable()
        {
            col_0 = Vrati.ToString(),

        });

        JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
        return jsSerializer.Serialize(total);
    }
    //MAX KnjigaID
    [WebMethod]
    public static string VratiMaxKnjigu()
    {
        int Vrati = 0;
        // The id travels as text. For example, 42 becomes
        // [{"col_0":"42","col_1":null,"col_2":null,"col_3":null}].
        Vrati=BibliotekaDataAccess.vratiKnjigaID(); //max id iz Knjige

        List<ColumnsTable> total;
        total = new List<ColumnsTable>();

        total.Add(new ColumnsTable()
        {
            col_0 = Vrati.ToString(),

        });

        JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
        return jsSerializer.Serialize(total);
    }

    [WebMethod]
    public static string GetPisci(string id)//puni tabelu
    {
        DataTable dt;
        // Returns the full writer list with the same three-column mapping as Get.
        BibliotekaDataAccess.GetPisci(out dt);

        List<ColumnsTable> total;
        total = new List<ColumnsTable>();

        foreach (DataRow row in dt.Rows)
        {
            total.Add(new ColumnsTable()
            {
                col_0 = row[0].ToString(),
                col_1 = row[1].ToString(),
                col_2 = row[2].ToString()

            });
            
            
        }

        JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
        return jsSerializer.Serialize(total);
    }
    [WebMethod]
    public static string GetColumn(string name)
    {

        List<ColumnsTable> total;
        total = new List<ColumnsTable>();
        
            // Gives a single fixed header row whatever name is passed. The fourth label has no
            // matching value in the rows from GetPisci, which fill only three columns.
            total.Add(new ColumnsTable()
            {
                col_0 = "ID Pisca",
                col_1 = "Ime",
                col_2 = "Prezime",
                col_3 = "Pretraga",
               

            });
            
        

        JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
        return jsSerializer.Serialize(total);
    }

    /// <summary>
    /// A generic row shape shared by every web method; its property names become the JSON keys, and
    /// any property left unset serializes as null.
    /// </summary>
    public class ColumnsTable
    {
        public string col_0 { get; set; }
        public string col_1 { get; set; }
        public string col_2 { get; set; }
        public string col_3 { get; set; }

    }
}
