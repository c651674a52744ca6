CREATE TABLE [CategoryTbl] (
    [Code] VARCHAR(3) NOT NULL PRIMARY KEY,
    [Title] VARCHAR(40) NOT NULL,
    [Text] VARCHAR(120) NOT NULL
);
CREATE TABLE [StoreTbl] (
    [Code] VARCHAR(3) NOT NULL PRIMARY KEY,
    [Title] VARCHAR(40) NOT NULL,
    [Text] VARCHAR(120) NOT NULL
);
CREATE TABLE [StatusTbl] (
    [Id] INT NOT NULL PRIMARY KEY,
    [Title] VARCHAR(40) NOT NULL
);
CREATE TABLE [PaymentTbl] (
    [Id] INT NOT NULL PRIMARY KEY,
    [Title] VARCHAR(40) NOT NULL
);
CREATE TABLE [DiscountTbl] (
    [Id] INT NOT NULL PRIMARY KEY,
    [Title] VARCHAR(40) NOT NULL,
    [Offer] REAL NOT NULL,
    [Limit] REAL NOT NULL,
    [Step] INT NOT NULL
);
CREATE TABLE [CompanyTbl] (
    [Id] INT NOT NULL PRIMARY KEY,
    [Name] VARCHAR(40) NOT NULL,
    [Slogan] VARCHAR(120) NOT NULL,
    [Street] VARCHAR(40) NOT NULL,
    [HouseNumber] VARCHAR(8) NOT NULL,
    [ZipCode] VARCHAR(8) NOT NULL,
    [City] VARCHAR(40) NOT NULL,
    [Phone] VARCHAR(40) NOT NULL,
    [Fax] VARCHAR(40) NOT NULL,
    [Email] VARCHAR(40) NOT NULL,
    [Web] VARCHAR(40) NOT NULL,
    [TradeId] VARCHAR(40) NOT NULL,
    [LangCode] VARCHAR(2) NOT NULL,
    [Currency] VARCHAR(5) NOT NULL,
    [Vat] REAL NOT NULL,
    [IdTheme] INT NOT NULL
);
CREATE TABLE [EventTbl] (
    [Id] INT NOT NULL PRIMARY KEY,
    [Code] VARCHAR(40) NOT NULL,
    [Appointment] DATETIME NOT NULL,
    [Title] VARCHAR(40) NOT NULL,
    [Text] VARCHAR(480) NOT NULL,
    [MaxMember] INT NOT NULL,
    [Price] REAL NOT NULL,
    [DT] DATETIME NOT NULL
);
CREATE TABLE [CustomerTbl] (
    [Id] INT NOT NULL PRIMARY KEY,
    [IdStatus] INT NOT NULL,
    [IdentNumber] VARCHAR(40) NOT NULL,
    [FirstName] VARCHAR(40) NOT NULL,
    [LastName] VARCHAR(40) NOT NULL,
    [Age] INT NOT NULL,
    [Street] VARCHAR(40) NOT NULL,
    [HouseNumber] VARCHAR(8) NOT NULL,
    [ZipCode] VARCHAR(8) NOT NULL,
    [City] VARCHAR(40) NOT NULL,
    [Country] VARCHAR(40) NOT NULL,
    [Email] VARCHAR(40) NOT NULL,
    [Phone] VARCHAR(40) NOT NULL,
    [DT] DATETIME NOT NULL,
    FOREIGN KEY ([IdStatus]) REFERENCES [StatusTbl]([Id])
);
CREATE TABLE [ItemTbl] (
    [Id] INT NOT NULL PRIMARY KEY,
    [CodeCategory] VARCHAR(3) NOT NULL,
    FOREIGN KEY ([CodeCategory]) REFERENCES [CategoryTbl]([Code])
);
CREATE TABLE [OrderTbl] (
    [Id] INT NOT NULL PRIMARY KEY,
    [IdCustomer] INT NOT NULL,
    [IdPayment] INT NOT NULL,
    [Paid] BIT NOT NULL,
    [IdState] INT NOT NULL,
    [ItemPrice] REAL NOT NULL,
    [TotalPrice] REAL NOT NULL,
    [Onset] DATETIME NOT NULL,
    [Until] DATETIME NOT NULL,
    [DT] DATETIME NOT NULL,
    FOREIGN KEY ([IdCustomer]) REFERENCES [CustomerTbl]([Id]),
    FOREIGN KEY ([IdPayment]) REFERENCES [PaymentTbl]([Id])
);
CREATE TABLE [PositionTbl] (
    [IdOrder] INT NOT NULL,
    [IdItem] INT NOT NULL,
    [DT] DATETIME NOT NULL,
    PRIMARY KEY ([IdOrder], [IdItem]),
    FOREIGN KEY ([IdOrder]) REFERENCES [OrderTbl]([Id]),
    FOREIGN KEY ([IdItem]) REFERENCES [ItemTbl]([Id])
);
CREATE TABLE [EnrollmentTbl] (
    [IdEvent] INT NOT NULL,
    [IdCustomer] INT NOT NULL,
    [IdPayment] INT NOT NULL,
    [Paid] BIT NOT NULL,
    [CountMember] INT NULL,
    [EventPrice] REAL NOT NULL,
    [TotalPrice] REAL NOT NULL,
    [DT] DATETIME NOT NULL,
    PRIMARY KEY ([IdEvent], [IdCustomer]),
    FOREIGN KEY ([IdEvent]) REFERENCES [EventTbl]([Id]),
    FOREIGN KEY ([IdCustomer]) REFERENCES [CustomerTbl]([Id]),
    FOREIGN KEY ([IdPayment]) REFERENCES [PaymentTbl]([Id])
);
