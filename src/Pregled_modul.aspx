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
    <p><label for="cmbAutor">Pisci knjige</label> <select id="cmbAutor" runat="server"></select></p>
    <input type="text" id="Mode" runat="server" style="display:none" />
    <input type="text" id="knjiga" runat="server" style="display:none" />
</form>
</asp:Content>
