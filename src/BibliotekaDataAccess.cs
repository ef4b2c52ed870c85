/*
 * Reads and writes a library's book catalogue in the SQLite database named by the "Biblioteka"
 * connection string. Every public method sends one SQL statement through Komanda, which binds the
 * passed values as @p0, @p1 and so on in the order given. Reads go through Citaj into a fresh
 * DataTable, and writes go through Izvrsi. The book insert runs its command directly because it
 * needs the new row's id back. Each call opens and disposes its own connection, so calls share no
 * state.
 */
using System;
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

public class BibliotekaDataAccess
{
    static SqliteCommand Komanda(SqliteConnection con, string sql, object[] vrednosti)
    {
        SqliteCommand cmd = new SqliteCommand(sql, con);
        for (int i = 0; i < vrednosti.Length; i++)
            cmd.Parameters.AddWithValue("@p" + i, vrednosti[i]);
        return cmd;
    }

    /// <summary>
    /// Returns an already opened connection that the caller owns and disposes through using.
    /// </summary>
    static SqliteConnection Konekcija()
    {
        SqliteConnection con = new SqliteConnection(ConfigurationManager.ConnectionStrings["Biblioteka"].ConnectionString);
        con.Open();
        return con;
    }

    static void Citaj(out DataTable dt, string sql, params object[] vrednosti)
    {
        dt = new DataTable();
        using (SqliteConnection con = Konekcija())
            new SqliteDataAdapter(Komanda(con, sql, vrednosti)).Fill(dt);
    }

    static void Izvrsi(string sql, params object[] vrednosti)
    {
        using (SqliteConnection con = Konekcija())
            Komanda(con, sql, vrednosti).ExecuteNonQuery();
    }

    public static void GetZanr(out DataTable dt)
    {
        Citaj(out dt, "SELECT ZanrID, Naziv FROM Zanr");
    }

    public static void GetIzdavac(out DataTable dt)
    {
        Citaj(out dt, "SELECT IzdavacID, Naziv FROM Izdavac");
    }

    public static void GetGrupa(out DataTable dt)
    {
        Citaj(out dt, "SELECT GrupaID, Naziv FROM Grupa");
    }

    public static void GetPisci(out DataTable dt)
    {
        Citaj(out dt, "SELECT PisacID, Ime, Prezime FROM Pisac");
    }

    public static void GetKnjigaById(int id, out DataTable dt)
    {
        Citaj(out dt, "SELECT * FROM Knjiga WHERE KnjigaID = @p0", id);
    }

    /// <summary>
    /// Joins through the KnjigaPisac link table, so a book with no linked writers yields an empty
    /// table.
    /// </summary>
    public static void GetPisciById(int knjiga, out DataTable dt)
    {
        Citaj(out dt, "SELECT p.PisacID, p.Ime, p.Prezime FROM Pisac p JOIN KnjigaPisac kp ON kp.PisacID = p.PisacID WHERE kp.KnjigaID = @p0", knjiga);
    }

    public static int vratiKnjigaID()
    {
        DataTable dt;
        // IFNULL turns the NULL that MAX gives on an empty table into 0, so Convert.ToInt32 always
        // gets a number; the result is the highest existing id, not the next one.
        Citaj(out dt, "SELECT IFNULL(MAX(KnjigaID), 0) FROM Knjiga");
        return Convert.ToInt32(dt.Rows[0][0]);
    }

    public int insertKnjiga(string naziv, int zanr, int izdavac, string godina, int grupa, string broj, string opisD)
    {
        // last_insert_rowid is tracked per connection, so running it in the same command as the
        // INSERT returns the row just added.
        using (SqliteConnection con = Konekcija())
            return Convert.ToInt32(Komanda(con, "INSERT INTO Knjiga (Naziv, ZanrID, IzdavacID, Godina, GrupaID, Broj, Opis) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6); SELECT last_insert_rowid()",
                new object[] { naziv, zanr, izdavac, godina, grupa, broj, opisD }).ExecuteScalar());
    }

    public void UpdateKnjige(int id, string naziv, string opisD, string godina, int zanr, int izdavac, int grupa, string broj)
    {
        // id is bound as @p0 for the WHERE clause and the seven columns as @p1 to @p7; an id with
        // no matching row updates nothing.
        Izvrsi("UPDATE Knjiga SET Naziv = @p1, Opis = @p2, Godina = @p3, ZanrID = @p4, IzdavacID = @p5, GrupaID = @p6, Broj = @p7 WHERE KnjigaID = @p0",
            id, naziv, opisD, godina, zanr, izdavac, grupa, broj);
    }

    public void unesiPiscaKnjigu(int knjiga, int pisac)
    {
        Izvrsi("INSERT INTO KnjigaPisac (KnjigaID, PisacID) VALUES (@p0, @p1)", knjiga, pisac);
    }

    public void obrisi(int knjiga, int pisac)
    {
        // Removes only the link between book and writer; the Knjiga and Pisac rows stay.
        Izvrsi("DELETE FROM KnjigaPisac WHERE KnjigaID = @p0 AND PisacID = @p1", knjiga, pisac);
    }
}
