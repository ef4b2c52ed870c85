<%@ Page Title="Knjiga" Language="C#" MasterPageFile="~/SiteMaster.master" CodeBehind="Pregled_modul.aspx.cs" Inherits="PregledModuls" ClientIDMode="Static" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<form id="form1" runat="server">
    <p><label for="naziv">Naziv</label> <input type="text" id="naziv" runat="server" /></p>
    <p><label for="cmbZanr">Žanr</label> <select id="cmbZanr" runat="server"></select></p>
    <p><label for="cmbIzdavac">Izdavač</label> <select id="cmbIzdavac" runat="server"></select></p>
    <p><label for="godina">Godina</label> <input type="text" id="godina" runat="server" /></p>
    <p><label for="cmbGrupa">Grupa</label> <select id="cmbGrupa" runat="server"></select></p>
    <p><label for="broj">Broj</label> <input type="text" id="broj" runat="server" /></p>
    <p><label for="opisD">Opis</label> <textarea id="opisD" runat="server"></textarea></p>
    <p><input type="button" value="Sačuvaj" onclick="sacuvaj()" /></p>
    <table id="tabelaPisaca"></table>
    <p><label for="cmbAutor">Pisci knjige</label> <select id="cmbAutor" runat="server"></select>
        <input type="button" value="Obriši" onclick="obrisi()" /></p>
    <input type="text" id="Mode" runat="server" style="display:none" />
    <input type="text" id="knjiga" runat="server" style="display:none" />
</form>
<script>
    function $(id) { return document.getElementById(id); }
    function poziv(metod, podaci, dalje) {
        fetch("Pregled_modul.aspx/" + metod, { method: "POST", headers: { "Content-Type": "application/json; charset=utf-8" }, body: JSON.stringify(podaci) })
            .then(function (o) { return o.json(); })
            .then(function (o) { if (dalje) dalje(JSON.parse(o.d)); });
    }
    function sacuvaj() {
        var k = { naziv: $("naziv").value, opisD: $("opisD").value, godina: $("godina").value, broj: $("broj").value,
            zanr: +$("cmbZanr").value, izdavac: +$("cmbIzdavac").value, grupa: +$("cmbGrupa").value };
        if ($("Mode").value) poziv("Update", k);
        else poziv("Save", k, function (r) { $("knjiga").value = r[0].col_0; pisci(); });
    }
    function pisci() {
        poziv("Get", { id: $("knjiga").value }, function (r) {
            $("cmbAutor").options.length = 0;
            r.forEach(function (p) { $("cmbAutor").add(new Option(p.col_1 + " " + p.col_2, p.col_0)); });
        });
    }
    function obrisi() { poziv("Obrisi", { knjiga: $("knjiga").value, pisac: $("cmbAutor").value }, pisci); }
    function red(p) {
        var r = $("tabelaPisaca").insertRow();
        [p.col_0, p.col_1, p.col_2].forEach(function (v) { r.insertCell().textContent = v; });
        return r.insertCell();
    }
    poziv("GetColumn", { name: "" }, function (z) {
        red(z[0]).textContent = z[0].col_3;
        poziv("GetPisci", { id: "" }, function (r) {
            r.forEach(function (p) {
                var b = red(p).appendChild(document.createElement("input"));
                b.type = "button"; b.value = "Dodaj";
                b.onclick = function () { poziv("unesiPiscaKnjigu", { knjiga: $("knjiga").value, pisac: +p.col_0 }, pisci); };
            });
        });
    });
    pisci();
</script>
</asp:Content>
