-- ValraVia tables of the store (RMS) database, in SQL Server syntax; statements are separated by GO lines.

CREATE TABLE [dbo].[ValraViaCardOnFile] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [CustomerID] int NOT NULL,
    [AccountNumber] nvarchar(50) NULL,
    [CardType] int NOT NULL,
    [AccountExpiration] nvarchar(10) NULL,
    [Active] bit NOT NULL DEFAULT (1),
    [TenderType] int NOT NULL DEFAULT (0),
    [TransactionType] int NOT NULL DEFAULT (0),
    [MerchantID] int NOT NULL DEFAULT (0),
    [CardDataEntryMethod] int NOT NULL DEFAULT (0),
    [Frequency] int NOT NULL DEFAULT (0),
    [AccountLastFour] nvarchar(4) NULL,
    [Cardholder] nvarchar(50) NULL,
    [ApprovalCode] nvarchar(20) NULL,
    [CardReference] nvarchar(100) NULL,
    [SignatureBitmap] varbinary(max) NULL,
    [SignatureValid] bit NOT NULL DEFAULT (0),
    [ReferenceID] nvarchar(50) NULL,
    CONSTRAINT [PK_ValraViaCardOnFile] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE INDEX [IX_ValraViaCardOnFile_CustomerID] ON [dbo].[ValraViaCardOnFile] ([CustomerID])
GO

-- Store (RMS) tables the configuration window (002) reads and writes; other parts may add columns.
CREATE TABLE [dbo].[Item] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [ItemLookupCode] nvarchar(25) NOT NULL,
    [Description] nvarchar(30) NULL,
    [ExtendedDescription] nvarchar(255) NULL,
    [CategoryID] int NULL,
    [ProcessCode] smallint NULL,
    CONSTRAINT [PK_Item] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Tender] (
    [ID] int NOT NULL,
    [Code] nvarchar(20) NULL,
    [Description] nvarchar(25) NULL,
    [Name] nvarchar(50) NULL,
    [TenderType] int NOT NULL DEFAULT (0),
    [TenderSubTypeID] int NOT NULL DEFAULT (0),
    [Removable] bit NOT NULL DEFAULT (1),
    [AdditionalDetailType] int NULL,
    [DisplayOrder] int NULL,
    [AllowMultipleEntries] bit NULL,
    [DoNotPopCashDrawer] bit NULL,
    [PreventOverTendering] bit NULL,
    [MaximumAmount] money NULL,
    CONSTRAINT [PK_Tender] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Transaction] (
    [TransactionNumber] int IDENTITY(1,1) NOT NULL,
    [StoreID] int NULL,
    [BatchNumber] int NULL,
    [Time] datetime NULL,
    [CustomerID] int NULL,
    [CashierID] int NULL,
    [Total] money NULL,
    [SalesTax] money NULL,
    [ReferenceNumber] nvarchar(50) NULL,
    [Status] int NOT NULL DEFAULT (2),
    [ExchangeID] int NULL,
    [ChannelType] int NULL,
    [RecallID] int NULL,
    [RecallType] int NULL,
    CONSTRAINT [PK_Transaction] PRIMARY KEY CLUSTERED ([TransactionNumber])
)
GO

CREATE TABLE [dbo].[Register] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [Number] smallint NOT NULL,
    [Printer1Options] int NULL,
    [Printer2Options] int NULL,
    CONSTRAINT [PK_Register] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[CustomButtons] (
    [Record] int NULL,
    [ID] int NOT NULL,
    [Program] int NULL,
    [Color] int NULL,
    [Level] int NULL,
    [Caption] nvarchar(50) NULL,
    [Script] nvarchar(max) NULL,
    CONSTRAINT [PK_CustomButtons] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[ValraViaStoreSetting] (
    [Name] nvarchar(100) NOT NULL,
    [Value] nvarchar(max) NULL,
    [ValueType] int NOT NULL,
    [Description] nvarchar(255) NULL,
    CONSTRAINT [PK_ValraViaStoreSetting] PRIMARY KEY CLUSTERED ([Name])
)
GO

-- Tables of the data layer (001 Data/RMS): tender lines, ValraVia payments keyed by their tender
-- entry's ID, tip adjustments, batch totals and the store configuration row.
CREATE TABLE [dbo].[TenderEntry] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [TransactionNumber] int NOT NULL,
    [TenderID] int NULL,
    [Description] nvarchar(25) NULL,
    [Amount] money NULL,
    CONSTRAINT [PK_TenderEntry] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[ValraViaPayment] (
    [ID] int NOT NULL,
    [TransactionNumber] int NOT NULL,
    [AccountLastFour] nvarchar(4) NULL,
    CONSTRAINT [PK_ValraViaPayment] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[ValraViaPaymentAdjustment] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [TransactionEntryID] int NULL,
    [TransactionNumber] bigint NOT NULL,
    [ValraViaPaymentID] int NULL,
    [AccountLastFour] nvarchar(4) NULL,
    [TipAmount] money NOT NULL DEFAULT (0),
    CONSTRAINT [PK_ValraViaPaymentAdjustment] PRIMARY KEY CLUSTERED ([ID])
)
GO

CREATE TABLE [dbo].[Batch] (
    [batch_number] int NOT NULL,
    [sales] money NULL,
    [sales_tax] money NULL,
    [totaltendered] money NULL,
    CONSTRAINT [PK_Batch] PRIMARY KEY CLUSTERED ([batch_number])
)
GO

CREATE TABLE [dbo].[Configuration] (
    [id] int NOT NULL,
    [store_id] int NULL,
    [storename] nvarchar(50) NULL,
    [options2] int NULL,
    CONSTRAINT [PK_Configuration] PRIMARY KEY CLUSTERED ([id])
)
GO
