CREATE TABLE Zanr (ZanrID INTEGER PRIMARY KEY, Naziv TEXT);
CREATE TABLE Izdavac (IzdavacID INTEGER PRIMARY KEY, Naziv TEXT);
CREATE TABLE Grupa (GrupaID INTEGER PRIMARY KEY, Naziv TEXT);
CREATE TABLE Pisac (PisacID INTEGER PRIMARY KEY, Ime TEXT, Prezime TEXT);
CREATE TABLE Knjiga (
    KnjigaID INTEGER PRIMARY KEY,
    Naziv TEXT,
    Podnaslov TEXT,
    ISBN TEXT,
    Opis TEXT,
    Jezik TEXT,
    Mesto TEXT,
    Godina TEXT,
    Izdanje TEXT,
    Broj TEXT,
    Napomena TEXT,
    ZanrID INTEGER REFERENCES Zanr (ZanrID),
    IzdavacID INTEGER REFERENCES Izdavac (IzdavacID),
    GrupaID INTEGER REFERENCES Grupa (GrupaID)
);
CREATE TABLE KnjigaPisac (
    KnjigaID INTEGER REFERENCES Knjiga (KnjigaID),
    PisacID INTEGER REFERENCES Pisac (PisacID)
);

INSERT INTO Zanr (Naziv) VALUES ('Roman'), ('Poezija'), ('Drama');
INSERT INTO Izdavac (Naziv) VALUES ('Prosveta'), ('Nolit'), ('Laguna');
INSERT INTO Grupa (Naziv) VALUES ('Domaća književnost'), ('Strana književnost'), ('Dečja književnost');
INSERT INTO Pisac (Ime, Prezime) VALUES ('Ivo', 'Andrić'), ('Meša', 'Selimović'), ('Desanka', 'Maksimović');
