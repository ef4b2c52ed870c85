/*
 * Tests the Pregled_modul.aspx page over HTTP against a site already running at a fixed local
 * address. Pozovi posts a JSON body to a page method and unpacks the "d" property, which holds a
 * JSON string of rows keyed col_0, col_1 and so on. The helpers build on Pozovi to save a book and
 * read back the highest book id. The tests share one static client and one database, so they rely
 * on seeded genres, publishers, groups and three writers. They also assume nothing else adds a
 * book between a save and the max-id read that follows it.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Xunit;

// Talks HTTP to the site that start.sh serves, as the page's script does.
public class StranicaTests
{
    /// <summary>
    /// Shared by every test except the update test, which needs a session of its own.
    /// </summary>
    static readonly HttpClient Klijent = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/") };

    static async Task<List<Dictionary<string, string>>> Pozovi(string metod, object vrednosti, HttpClient klijent = null)
    {
        // Passing klijent sends the call with that client's cookies instead of the shared
        // client's.
        var odgovor = await (klijent ?? Klijent).PostAsync("Pregled_modul.aspx/" + metod, JsonContent.Create(vrednosti));
        odgovor.EnsureSuccessStatusCode();
        // The body is parsed twice: once as a document to pull out d, whose value is itself JSON
        // text, then as a list of string dictionaries.
        string d = JsonDocument.Parse(await odgovor.Content.ReadAsStringAsync()).RootElement.GetProperty("d").GetString();
        return JsonSerializer.Deserialize<List<Dictionary<string, string>>>(d);
    }

    /// <summary>
    /// The page method answers with one row whose col_0 holds the highest KnjigaID as text.
    /// </summary>
    static async Task<int> MaxKnjiga() => int.Parse((await Pozovi("VratiMaxKnjigu", new { }))[0]["col_0"]);

    static async Task<int> SacuvajKnjigu(string naziv)
    {
        // The new id is not taken from Save's answer but read as the maximum afterwards, which is
        // only correct while no other book is added in between.
        await Pozovi("Save", new { naziv, zanr = 2, izdavac = 3, godina = "1945", grupa = 1, broj = "7", opisD = "Opis knjige" });
        return await MaxKnjiga();
    }

    /// <summary>
    /// Both var=0 and no var must render an empty form for a new book, with each list starting at
    /// the seeded option 1.
    /// </summary>
    [Theory]
    [InlineData("Pregled_modul.aspx?var=0")]
    [InlineData("Pregled_modul.aspx")]
    public async Task NovaKnjigaNudiZanroveIzdavaceIGrupe(string adresa)
    {
        string html = await Klijent.GetStringAsync(adresa);
        Assert.Matches("id=\"cmbZanr\">\\s*<option value=\"1\">Roman</option>", html);
        Assert.Matches("id=\"cmbIzdavac\">\\s*<option value=\"1\">Prosveta</option>", html);
        Assert.Matches("id=\"cmbGrupa\">\\s*<option value=\"1\">Domaća književnost</option>", html);
    }

    [Fact]
    public async Task SaveDodajeKnjiguSaNovimNajvecimId()
    {
        int pre = await MaxKnjiga();
        Assert.Equal(pre + 1, await SacuvajKnjigu("Nova knjiga"));
    }

    [Fact]
    public async Task OtvorenaKnjigaPopunjavaFormu()
    {
        int id = await SacuvajKnjigu("Na Drini ćuprija");
        string html = await Klijent.GetStringAsync("Pregled_modul.aspx?var=" + id);
        Assert.Contains("id=\"naziv\" type=\"text\" value=\"Na Drini ćuprija\"", html);
        Assert.Contains("id=\"godina\" type=\"text\" value=\"1945\"", html);
        Assert.Contains("id=\"broj\" type=\"text\" value=\"7\"", html);
        Assert.Contains("id=\"opisD\">Opis knjige</textarea>", html);
        foreach (var (lista, vrednost) in new[] { ("cmbZanr", 2), ("cmbIzdavac", 3), ("cmbGrupa", 1) })
            Assert.Matches($"(?s)id=\"{lista}\">((?!</select>).)*<option selected=\"selected\" value=\"{vrednost}\">", html);
        // Mode and knjiga are hidden inputs carrying the opened book's id.
        Assert.Contains($"id=\"Mode\" type=\"text\" style=\"display:none\" value=\"{id}\"", html);
        Assert.Contains($"id=\"knjiga\" type=\"text\" style=\"display:none\" value=\"{id}\"", html);
    }

    [Fact]
    public async Task UpdateMenjaKnjiguPoslednjeOtvorenuUSesiji()
    {
        // Update gets no id and must change the book the session opened last, so after opening
        // prva then druga only druga is renamed.
        int prva = await SacuvajKnjigu("Prva"), druga = await SacuvajKnjigu("Druga");
        var sesija = new HttpClient { BaseAddress = Klijent.BaseAddress };
        await sesija.GetStringAsync("Pregled_modul.aspx?var=" + prva);
        await sesija.GetStringAsync("Pregled_modul.aspx?var=" + druga);
        await Pozovi("Update", new { naziv = "Izmenjena", opisD = "", godina = "2000", zanr = 1, izdavac = 1, grupa = 1, broj = "1" }, sesija);
        Assert.Contains("value=\"Izmenjena\"", await Klijent.GetStringAsync("Pregled_modul.aspx?var=" + druga));
        Assert.Contains("value=\"Prva\"", await Klijent.GetStringAsync("Pregled_modul.aspx?var=" + prva));
    }

    [Fact]
    public async Task TabelaPisacaImaZaglavljeISvePisce()
    {
        var zaglavlje = (await Pozovi("GetColumn", new { name = "" }))[0];
        Assert.Equal(new[] { "ID Pisca", "Ime", "Prezime", "Pretraga" }, new[] { zaglavlje["col_0"], zaglavlje["col_1"], zaglavlje["col_2"], zaglavlje["col_3"] });
        var pisci = await Pozovi("GetPisci", new { id = "" });
        // Three rows are expected, matching the seeded writers.
        Assert.Equal(3, pisci.Count);
        Assert.Contains(pisci, p => p["col_0"] == "1" && p["col_1"] == "Ivo" && p["col_2"] == "Andrić");
    }

    [Fact]
    public async Task PisciKnjigeSeDodajuNabrajajuIBrisu()
    {
        string knjiga = (await SacuvajKnjigu("Sa piscima")).ToString();
        await Pozovi("unesiPiscaKnjigu", new { knjiga, pisac = 1 });
        await Pozovi("unesiPiscaKnjigu", new { knjiga, pisac = 3 });
        // After linking writers 1 and 3 and unlinking 1, only writer 3 should remain for the book.
        await Pozovi("Obrisi", new { knjiga, pisac = "1" });
        var pisci = await Pozovi("Get", new { id = knjiga });
        Assert.Equal(new[] { "3 Desanka Maksimović" }, pisci.Select(p => $"{p["col_0"]} {p["col_1"]} {p["col_2"]}"));
        // An empty id yields an empty list rather than an error.
        Assert.Empty(await Pozovi("Get", new { id = "" }));
    }

    [Fact]
    public async Task MasterStranicaUokviravaFormu()
    {
        string html = await Klijent.GetStringAsync("Pregled_modul.aspx?var=0");
        Assert.Contains("Niste prijavljeni.", html);
        Assert.Contains("href=\"Pregled_modul.aspx?var=0\">Nova knjiga</a>", html);
        // The menu must appear before the form tag, showing the master page wraps the form.
        Assert.Matches("(?s)id=\"NavigationMenu\".*<form [^>]*id=\"form1\"", html);
    }
}
