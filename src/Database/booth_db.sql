-- booth_db: the tables and stored procedures that Admin-v2 calls (SQL Server, T-SQL, UTF-8).
-- Apply once to an empty database: sqlcmd -S <server> -d booth_db -f 65001 -i src/Database/booth_db.sql

-- Operators who log in to Admin-v2; sPassword holds HASHBYTES('SHA2_256', N'<password>').
CREATE TABLE Users (
    iID int IDENTITY(1,1) PRIMARY KEY,
    sLogin nvarchar(50) NOT NULL UNIQUE,
    sPassword varbinary(32) NOT NULL
);

-- The groups of booths that each operator manages.
CREATE TABLE UserGroups (
    iUserID int NOT NULL REFERENCES Users (iID),
    sGroup nvarchar(50) NOT NULL,
    PRIMARY KEY (iUserID, sGroup)
);

-- The booths: what they report (last seen, version, paper, bank terminal), the restart flags they poll,
-- and a column for each setting that UPDATE_DEVICE saves.
CREATE TABLE Devices (
    iID int IDENTITY(1,1) PRIMARY KEY,
    sDevice nvarchar(255) NOT NULL UNIQUE,
    sGroup nvarchar(50) NOT NULL DEFAULT N'',
    dLastUpdate datetime NOT NULL DEFAULT GETDATE(),
    sVersion nvarchar(50) NOT NULL DEFAULT N'',
    iPaperCount int NOT NULL DEFAULT 0,
    BankaTerminalNo nvarchar(255) NOT NULL DEFAULT N'',
    Restart int NOT NULL DEFAULT 0,
    ExeRestart int NOT NULL DEFAULT 0,
    sAnydesk nvarchar(255) NOT NULL DEFAULT N'',
    sPrinter nvarchar(255) NOT NULL DEFAULT N'',
    Funny int NOT NULL DEFAULT 0,
    Biometric int NOT NULL DEFAULT 0,
    Phone int NOT NULL DEFAULT 0,
    Popcorn int NOT NULL DEFAULT 0,
    Fotoroll int NOT NULL DEFAULT 0,
    Filmark int NOT NULL DEFAULT 0,
    Postcard int NOT NULL DEFAULT 0,
    AcceptRemain int NOT NULL DEFAULT 0,
    Theme nvarchar(255) NOT NULL DEFAULT N'',
    Volume int NOT NULL DEFAULT 0,
    WaitingTime int NOT NULL DEFAULT 0,
    AdditionalWaitingTime int NOT NULL DEFAULT 0,
    Mode nvarchar(255) NOT NULL DEFAULT N'',
    ISO nvarchar(255) NOT NULL DEFAULT N'',
    ShutterSpeed nvarchar(255) NOT NULL DEFAULT N'',
    FNumber nvarchar(255) NOT NULL DEFAULT N'',
    WhiteBalance nvarchar(255) NOT NULL DEFAULT N'',
    MeteringModes nvarchar(255) NOT NULL DEFAULT N'',
    ImageFormat nvarchar(255) NOT NULL DEFAULT N'',
    PictureStyle nvarchar(255) NOT NULL DEFAULT N'',
    ExpMode nvarchar(255) NOT NULL DEFAULT N'',
    Sharpness int NOT NULL DEFAULT 0,
    Contrast int NOT NULL DEFAULT 0,
    Saturation int NOT NULL DEFAULT 0,
    Colortone int NOT NULL DEFAULT 0,
    ValidatorActive int NOT NULL DEFAULT 0,
    Currency nvarchar(255) NOT NULL DEFAULT N'',
    ValidatorCom nvarchar(255) NOT NULL DEFAULT N'',
    ArduinoCom nvarchar(255) NOT NULL DEFAULT N'',
    ArduinoActive int NOT NULL DEFAULT 0,
    RaspiActive int NOT NULL DEFAULT 0,
    NoneActive int NOT NULL DEFAULT 0,
    FrontPin int NOT NULL DEFAULT 0,
    FrontOpen int NOT NULL DEFAULT 0,
    FrontClose int NOT NULL DEFAULT 0,
    BackPin int NOT NULL DEFAULT 0,
    BackOpen int NOT NULL DEFAULT 0,
    BackClose int NOT NULL DEFAULT 0,
    TopPin int NOT NULL DEFAULT 0,
    TopOpen int NOT NULL DEFAULT 0,
    TopClose int NOT NULL DEFAULT 0,
    InitPin int NOT NULL DEFAULT 0,
    InitOpen int NOT NULL DEFAULT 0,
    InitClose int NOT NULL DEFAULT 0,
    MaximumPrint int NOT NULL DEFAULT 0,
    PrintX int NOT NULL DEFAULT 0,
    PrintY int NOT NULL DEFAULT 0,
    Funny_1PaperPrice int NOT NULL DEFAULT 0,
    Funny_2PaperPrice int NOT NULL DEFAULT 0,
    Funny_3PaperPrice int NOT NULL DEFAULT 0,
    Funny_AdditionalPrice int NOT NULL DEFAULT 0,
    Funny_Cash int NOT NULL DEFAULT 0,
    Funny_Barcode int NOT NULL DEFAULT 0,
    Funny_CreditCard int NOT NULL DEFAULT 0,
    Funny_Gateway int NOT NULL DEFAULT 0,
    Funny_Freepass int NOT NULL DEFAULT 0,
    Funny_AFMode nvarchar(255) NOT NULL DEFAULT N'',
    Funny_EvAFMode nvarchar(255) NOT NULL DEFAULT N'',
    Funny_CaptureTime int NOT NULL DEFAULT 0,
    Funny_Mail int NOT NULL DEFAULT 0,
    Funny_Print int NOT NULL DEFAULT 0,
    Bio_1PaperPrice int NOT NULL DEFAULT 0,
    Bio_2PaperPrice int NOT NULL DEFAULT 0,
    Bio_3PaperPrice int NOT NULL DEFAULT 0,
    Bio_AdditionalPrice int NOT NULL DEFAULT 0,
    Bio_Cash int NOT NULL DEFAULT 0,
    Bio_Barcode int NOT NULL DEFAULT 0,
    Bio_CreditCard int NOT NULL DEFAULT 0,
    Bio_Gateway int NOT NULL DEFAULT 0,
    Bio_Freepass int NOT NULL DEFAULT 0,
    Bio_AFMode nvarchar(255) NOT NULL DEFAULT N'',
    Bio_EvAFMode nvarchar(255) NOT NULL DEFAULT N'',
    Bio_CaptureTime int NOT NULL DEFAULT 0,
    Bio_Mail int NOT NULL DEFAULT 0,
    Bio_Print int NOT NULL DEFAULT 0,
    Bio_Decupe int NOT NULL DEFAULT 0,
    Bio_SaveFlash int NOT NULL DEFAULT 0,
    Bio_SaveXML int NOT NULL DEFAULT 0,
    Bio_AddIdentiyPrice int NOT NULL DEFAULT 0,
    Bio_AddVisaPrice int NOT NULL DEFAULT 0,
    Bio_AddPasaportPrice int NOT NULL DEFAULT 0,
    Bio_PrintType int NOT NULL DEFAULT 0,
    Bio_Keyboard int NOT NULL DEFAULT 0,
    Phone_1PaperPrice int NOT NULL DEFAULT 0,
    Phone_2PaperPrice int NOT NULL DEFAULT 0,
    Phone_3PaperPrice int NOT NULL DEFAULT 0,
    Phone_AdditionalPrice int NOT NULL DEFAULT 0,
    Phone_Cash int NOT NULL DEFAULT 0,
    Phone_Barcode int NOT NULL DEFAULT 0,
    Phone_CreditCard int NOT NULL DEFAULT 0,
    Phone_Gateway int NOT NULL DEFAULT 0,
    Phone_Freepass int NOT NULL DEFAULT 0,
    Phone_Mail int NOT NULL DEFAULT 0,
    Phone_Print int NOT NULL DEFAULT 0,
    Popcorn_AFMode nvarchar(255) NOT NULL DEFAULT N'',
    Popcorn_EvAFMode nvarchar(255) NOT NULL DEFAULT N'',
    Popcorn_CaptureTime nvarchar(255) NOT NULL DEFAULT N'',
    Popcorn_Mail int NOT NULL DEFAULT 0,
    Popcorn_Print int NOT NULL DEFAULT 0,
    [Update] int NOT NULL DEFAULT 0,
    Fotoroll_1PaperPrice int NOT NULL DEFAULT 0,
    Fotoroll_2PaperPrice int NOT NULL DEFAULT 0,
    Fotoroll_3PaperPrice int NOT NULL DEFAULT 0,
    Fotoroll_AdditionalPrice int NOT NULL DEFAULT 0,
    Fotoroll_Cash int NOT NULL DEFAULT 0,
    Fotoroll_Barcode int NOT NULL DEFAULT 0,
    Fotoroll_CreditCard int NOT NULL DEFAULT 0,
    Fotoroll_Gateway int NOT NULL DEFAULT 0,
    Fotoroll_Freepass int NOT NULL DEFAULT 0,
    Fotoroll_AFMode nvarchar(255) NOT NULL DEFAULT N'',
    Fotoroll_EvAFMode nvarchar(255) NOT NULL DEFAULT N'',
    Fotoroll_CaptureTime int NOT NULL DEFAULT 0,
    Fotoroll_Mail int NOT NULL DEFAULT 0,
    Fotoroll_Print int NOT NULL DEFAULT 0,
    Filmark_1PaperPrice int NOT NULL DEFAULT 0,
    Filmark_2PaperPrice int NOT NULL DEFAULT 0,
    Filmark_3PaperPrice int NOT NULL DEFAULT 0,
    Filmark_AdditionalPrice int NOT NULL DEFAULT 0,
    Filmark_Cash int NOT NULL DEFAULT 0,
    Filmark_Barcode int NOT NULL DEFAULT 0,
    Filmark_CreditCard int NOT NULL DEFAULT 0,
    Filmark_Gateway int NOT NULL DEFAULT 0,
    Filmark_Freepass int NOT NULL DEFAULT 0,
    Filmark_AFMode nvarchar(255) NOT NULL DEFAULT N'',
    Filmark_EvAFMode nvarchar(255) NOT NULL DEFAULT N'',
    Filmark_CaptureTime int NOT NULL DEFAULT 0,
    Filmark_Mail int NOT NULL DEFAULT 0,
    Filmark_Print int NOT NULL DEFAULT 0,
    LanguageCode nvarchar(50) NOT NULL DEFAULT N'',
    Fuar int NOT NULL DEFAULT 0,
    Postcard_1PaperPrice int NOT NULL DEFAULT 0,
    Postcard_2PaperPrice int NOT NULL DEFAULT 0,
    Postcard_3PaperPrice int NOT NULL DEFAULT 0,
    Postcard_AdditionalPrice int NOT NULL DEFAULT 0,
    Postcard_Cash int NOT NULL DEFAULT 0,
    Postcard_Barcode int NOT NULL DEFAULT 0,
    Postcard_CreditCard int NOT NULL DEFAULT 0,
    Postcard_Gateway int NOT NULL DEFAULT 0,
    Postcard_Freepass int NOT NULL DEFAULT 0,
    Postcard_AFMode nvarchar(255) NOT NULL DEFAULT N'',
    Postcard_EvAFMode nvarchar(255) NOT NULL DEFAULT N'',
    Postcard_CaptureTime int NOT NULL DEFAULT 0,
    Postcard_Mail int NOT NULL DEFAULT 0,
    Postcard_Print int NOT NULL DEFAULT 0,
    Description nvarchar(max) NOT NULL DEFAULT N'',
    Cpu nvarchar(50) NOT NULL DEFAULT N'',
    Ram nvarchar(50) NOT NULL DEFAULT N'',
    BarcodeExists int NOT NULL DEFAULT 0,
    Verifone int NOT NULL DEFAULT 0,
    BKMTech int NOT NULL DEFAULT 0,
    CreditCardNone int NOT NULL DEFAULT 0,
    BKMTechSerial nvarchar(50) NOT NULL DEFAULT N'',
    BKMTechFlutterBase nvarchar(255) NOT NULL DEFAULT N'',
    Hugin int NOT NULL DEFAULT 0,
    Funny_SinglePrint int NOT NULL DEFAULT 0,
    Bio_SinglePrint int NOT NULL DEFAULT 0,
    Phone_SinglePrint int NOT NULL DEFAULT 0,
    Fotoroll_SinglePrint int NOT NULL DEFAULT 0,
    Filmark_SinglePrint int NOT NULL DEFAULT 0,
    Postcard_SinglePrint int NOT NULL DEFAULT 0,
    TerminalNo nvarchar(255) NOT NULL DEFAULT N'',
    Vertical int NOT NULL DEFAULT 0,
    FunnyCampain int NOT NULL DEFAULT 0,
    BioCampain int NOT NULL DEFAULT 0,
    PhoneCampain int NOT NULL DEFAULT 0,
    FotorollCampain int NOT NULL DEFAULT 0,
    FilmarkCampain int NOT NULL DEFAULT 0,
    PostcardCampain int NOT NULL DEFAULT 0,
    Suspend int NOT NULL DEFAULT 0
);

CREATE TABLE Countries (
    Country nvarchar(50) PRIMARY KEY
);

CREATE TABLE DeviceCountries (
    iDeviceID int NOT NULL REFERENCES Devices (iID),
    Country nvarchar(50) NOT NULL REFERENCES Countries (Country),
    Paper1Price int NOT NULL DEFAULT 0,
    Paper2Price int NOT NULL DEFAULT 0,
    Paper3Price int NOT NULL DEFAULT 0,
    PRIMARY KEY (iDeviceID, Country)
);

CREATE TABLE Documents (
    Document nvarchar(50) PRIMARY KEY
);

CREATE TABLE DeviceDocuments (
    iDeviceID int NOT NULL REFERENCES Devices (iID),
    Document nvarchar(50) NOT NULL REFERENCES Documents (Document),
    PRIMARY KEY (iDeviceID, Document)
);

CREATE TABLE Languages (
    LanguageCode nvarchar(50) PRIMARY KEY
);

CREATE TABLE DeviceLanguages (
    iDeviceID int NOT NULL REFERENCES Devices (iID),
    LanguageCode nvarchar(50) NOT NULL REFERENCES Languages (LanguageCode),
    PRIMARY KEY (iDeviceID, LanguageCode)
);

-- The sales that the booths write. Menu is the menu's column name in Devices
-- (Funny, Biometric, Phone, Popcorn, Fotoroll, Filmark, Postcard); Country is set on biometric sales.
CREATE TABLE Sales (
    iID int IDENTITY(1,1) PRIMARY KEY,
    iDeviceID int NOT NULL REFERENCES Devices (iID),
    dSale datetime NOT NULL DEFAULT GETDATE(),
    Menu nvarchar(50) NOT NULL,
    Country nvarchar(50) NULL,
    Amount int NOT NULL DEFAULT 0
);
GO

CREATE OR ALTER PROCEDURE CHECK_LOGIN
    @sLogin nvarchar(50),
    @sPassword nvarchar(50)
AS
    SELECT iID FROM Users
    WHERE sLogin = @sLogin AND sPassword = HASHBYTES('SHA2_256', @sPassword);
GO

CREATE OR ALTER PROCEDURE GET_GROUP_WITH_USER_ID
    @UserId int
AS
    SELECT sGroup FROM UserGroups WHERE iUserID = @UserId ORDER BY sGroup;
GO

-- The booths of a group, with the day's takings.
CREATE OR ALTER PROCEDURE GET_DEVICE_INFO_ALL
    @sGroup nvarchar(255)
AS
    SELECT d.*, ISNULL(p.Profit, 0) AS Profit
    FROM Devices d
    LEFT JOIN (SELECT iDeviceID, SUM(Amount) AS Profit FROM Sales
               WHERE CAST(dSale AS date) = CAST(GETDATE() AS date)
               GROUP BY iDeviceID) p ON p.iDeviceID = d.iID
    WHERE d.sGroup = @sGroup
    ORDER BY d.sDevice;
GO

CREATE OR ALTER PROCEDURE GET_DEVICE_INFO
    @sDevice nvarchar(255)
AS
    SELECT * FROM Devices WHERE sDevice = @sDevice;
GO

CREATE OR ALTER PROCEDURE GET_COUNTRIES
AS
    SELECT Country FROM Countries ORDER BY Country;
GO

-- Country at position 1, the three prices at positions 2 to 4.
CREATE OR ALTER PROCEDURE GET_SELECTED_COUNTRIES
    @iDeviceID int
AS
    SELECT iDeviceID, Country, Paper1Price, Paper2Price, Paper3Price
    FROM DeviceCountries WHERE iDeviceID = @iDeviceID;
GO

CREATE OR ALTER PROCEDURE GET_DOCUMENTS
AS
    SELECT Document FROM Documents ORDER BY Document;
GO

CREATE OR ALTER PROCEDURE GET_SELECTED_DOCUMENTS
    @iDeviceID int
AS
    SELECT Document FROM DeviceDocuments WHERE iDeviceID = @iDeviceID;
GO

CREATE OR ALTER PROCEDURE GET_LANGUAGES
AS
    SELECT UPPER(LanguageCode) AS LanguageCode FROM Languages ORDER BY LanguageCode;
GO

CREATE OR ALTER PROCEDURE GET_SELECTED_LANGUAGES
    @iDeviceID int
AS
    SELECT UPPER(LanguageCode) AS LanguageCode FROM DeviceLanguages WHERE iDeviceID = @iDeviceID;
GO

CREATE OR ALTER PROCEDURE DELETE_ALL_COUNTRIES
    @iDeviceID int
AS
    DELETE FROM DeviceCountries WHERE iDeviceID = @iDeviceID;
GO

CREATE OR ALTER PROCEDURE DELETE_ALL_DOCUMENTS
    @iDeviceID int
AS
    DELETE FROM DeviceDocuments WHERE iDeviceID = @iDeviceID;
GO

CREATE OR ALTER PROCEDURE DELETE_ALL_LANGUAGES
    @iDeviceID int
AS
    DELETE FROM DeviceLanguages WHERE iDeviceID = @iDeviceID;
GO

CREATE OR ALTER PROCEDURE ADD_BIOMETRIC_COUNTRIES
    @iDeviceID int,
    @Country nvarchar(50),
    @Paper1Price int,
    @Paper2Price int,
    @Paper3Price int
AS
    INSERT INTO DeviceCountries (iDeviceID, Country, Paper1Price, Paper2Price, Paper3Price)
    VALUES (@iDeviceID, @Country, @Paper1Price, @Paper2Price, @Paper3Price);
GO

CREATE OR ALTER PROCEDURE ADD_BIOMETRIC_DOCUMENTS
    @iDeviceID int,
    @Document nvarchar(50)
AS
    INSERT INTO DeviceDocuments (iDeviceID, Document) VALUES (@iDeviceID, @Document);
GO

CREATE OR ALTER PROCEDURE ADD_DEVICE_LANGUAGES
    @iDeviceID int,
    @LanguageCode nvarchar(50)
AS
    INSERT INTO DeviceLanguages (iDeviceID, LanguageCode) VALUES (@iDeviceID, @LanguageCode);
GO

CREATE OR ALTER PROCEDURE UPDATE_GROUP_FROM_ADMIN
    @iDeviceID int,
    @sGroup nvarchar(50)
AS
    UPDATE Devices SET sGroup = @sGroup WHERE iID = @iDeviceID;
GO

-- Saves a booth's settings; @sPrinter comes only when a printer is ticked, else the stored one stays.
CREATE OR ALTER PROCEDURE UPDATE_DEVICE
    @iDeviceID int,
    @sAnydesk nvarchar(255),
    @sPrinter nvarchar(255) = NULL,
    @Funny int,
    @Biometric int,
    @Phone int,
    @Popcorn int,
    @Fotoroll int,
    @Filmark int,
    @Postcard int,
    @AcceptRemain int,
    @Theme nvarchar(255),
    @Volume int,
    @WaitingTime int,
    @AdditionalWaitingTime int,
    @Mode nvarchar(255),
    @ISO nvarchar(255),
    @ShutterSpeed nvarchar(255),
    @FNumber nvarchar(255),
    @WhiteBalance nvarchar(255),
    @MeteringModes nvarchar(255),
    @ImageFormat nvarchar(255),
    @PictureStyle nvarchar(255),
    @ExpMode nvarchar(255),
    @Sharpness int,
    @Contrast int,
    @Saturation int,
    @Colortone int,
    @ValidatorActive int,
    @Currency nvarchar(255),
    @ValidatorCom nvarchar(255),
    @ArduinoCom nvarchar(255),
    @ArduinoActive int,
    @RaspiActive int,
    @NoneActive int,
    @FrontPin int,
    @FrontOpen int,
    @FrontClose int,
    @BackPin int,
    @BackOpen int,
    @BackClose int,
    @TopPin int,
    @TopOpen int,
    @TopClose int,
    @InitPin int,
    @InitOpen int,
    @InitClose int,
    @MaximumPrint int,
    @PrintX int,
    @PrintY int,
    @Funny_1PaperPrice int,
    @Funny_2PaperPrice int,
    @Funny_3PaperPrice int,
    @Funny_AdditionalPrice int,
    @Funny_Cash int,
    @Funny_Barcode int,
    @Funny_CreditCard int,
    @Funny_Gateway int,
    @Funny_Freepass int,
    @Funny_AFMode nvarchar(255),
    @Funny_EvAFMode nvarchar(255),
    @Funny_CaptureTime int,
    @Funny_Mail int,
    @Funny_Print int,
    @Bio_1PaperPrice int,
    @Bio_2PaperPrice int,
    @Bio_3PaperPrice int,
    @Bio_AdditionalPrice int,
    @Bio_Cash int,
    @Bio_Barcode int,
    @Bio_CreditCard int,
    @Bio_Gateway int,
    @Bio_Freepass int,
    @Bio_AFMode nvarchar(255),
    @Bio_EvAFMode nvarchar(255),
    @Bio_CaptureTime int,
    @Bio_Mail int,
    @Bio_Print int,
    @Bio_Decupe int,
    @Bio_SaveFlash int,
    @Bio_SaveXML int,
    @Bio_AddIdentiyPrice int,
    @Bio_AddVisaPrice int,
    @Bio_AddPasaportPrice int,
    @Bio_PrintType int,
    @Bio_Keyboard int,
    @Phone_1PaperPrice int,
    @Phone_2PaperPrice int,
    @Phone_3PaperPrice int,
    @Phone_AdditionalPrice int,
    @Phone_Cash int,
    @Phone_Barcode int,
    @Phone_CreditCard int,
    @Phone_Gateway int,
    @Phone_Freepass int,
    @Phone_Mail int,
    @Phone_Print int,
    @Popcorn_AFMode nvarchar(255),
    @Popcorn_EvAFMode nvarchar(255),
    @Popcorn_CaptureTime nvarchar(255),
    @Popcorn_Mail int,
    @Popcorn_Print int,
    @sGroup nvarchar(50),
    @Update int,
    @Fotoroll_1PaperPrice int,
    @Fotoroll_2PaperPrice int,
    @Fotoroll_3PaperPrice int,
    @Fotoroll_AdditionalPrice int,
    @Fotoroll_Cash int,
    @Fotoroll_Barcode int,
    @Fotoroll_CreditCard int,
    @Fotoroll_Gateway int,
    @Fotoroll_Freepass int,
    @Fotoroll_AFMode nvarchar(255),
    @Fotoroll_EvAFMode nvarchar(255),
    @Fotoroll_CaptureTime int,
    @Fotoroll_Mail int,
    @Fotoroll_Print int,
    @Filmark_1PaperPrice int,
    @Filmark_2PaperPrice int,
    @Filmark_3PaperPrice int,
    @Filmark_AdditionalPrice int,
    @Filmark_Cash int,
    @Filmark_Barcode int,
    @Filmark_CreditCard int,
    @Filmark_Gateway int,
    @Filmark_Freepass int,
    @Filmark_AFMode nvarchar(255),
    @Filmark_EvAFMode nvarchar(255),
    @Filmark_CaptureTime int,
    @Filmark_Mail int,
    @Filmark_Print int,
    @LanguageCode nvarchar(50),
    @Fuar int,
    @Postcard_1PaperPrice int,
    @Postcard_2PaperPrice int,
    @Postcard_3PaperPrice int,
    @Postcard_AdditionalPrice int,
    @Postcard_Cash int,
    @Postcard_Barcode int,
    @Postcard_CreditCard int,
    @Postcard_Gateway int,
    @Postcard_Freepass int,
    @Postcard_AFMode nvarchar(255),
    @Postcard_EvAFMode nvarchar(255),
    @Postcard_CaptureTime int,
    @Postcard_Mail int,
    @Postcard_Print int,
    @Description nvarchar(max),
    @Cpu nvarchar(50),
    @Ram nvarchar(50),
    @BarcodeExists int,
    @Verifone int,
    @BKMTech int,
    @CreditCardNone int,
    @BKMTechSerial nvarchar(50),
    @BKMTechFlutterBase nvarchar(255),
    @Hugin int,
    @Funny_SinglePrint int,
    @Bio_SinglePrint int,
    @Phone_SinglePrint int,
    @Fotoroll_SinglePrint int,
    @Filmark_SinglePrint int,
    @Postcard_SinglePrint int,
    @TerminalNo nvarchar(255),
    @Vertical int,
    @FunnyCampain int,
    @BioCampain int,
    @PhoneCampain int,
    @FotorollCampain int,
    @FilmarkCampain int,
    @PostcardCampain int,
    @Suspend int,
    @iResult tinyint OUTPUT
AS
    UPDATE Devices SET
        sAnydesk = @sAnydesk,
        sPrinter = ISNULL(@sPrinter, sPrinter),
        Funny = @Funny,
        Biometric = @Biometric,
        Phone = @Phone,
        Popcorn = @Popcorn,
        Fotoroll = @Fotoroll,
        Filmark = @Filmark,
        Postcard = @Postcard,
        AcceptRemain = @AcceptRemain,
        Theme = @Theme,
        Volume = @Volume,
        WaitingTime = @WaitingTime,
        AdditionalWaitingTime = @AdditionalWaitingTime,
        Mode = @Mode,
        ISO = @ISO,
        ShutterSpeed = @ShutterSpeed,
        FNumber = @FNumber,
        WhiteBalance = @WhiteBalance,
        MeteringModes = @MeteringModes,
        ImageFormat = @ImageFormat,
        PictureStyle = @PictureStyle,
        ExpMode = @ExpMode,
        Sharpness = @Sharpness,
        Contrast = @Contrast,
        Saturation = @Saturation,
        Colortone = @Colortone,
        ValidatorActive = @ValidatorActive,
        Currency = @Currency,
        ValidatorCom = @ValidatorCom,
        ArduinoCom = @ArduinoCom,
        ArduinoActive = @ArduinoActive,
        RaspiActive = @RaspiActive,
        NoneActive = @NoneActive,
        FrontPin = @FrontPin,
        FrontOpen = @FrontOpen,
        FrontClose = @FrontClose,
        BackPin = @BackPin,
        BackOpen = @BackOpen,
        BackClose = @BackClose,
        TopPin = @TopPin,
        TopOpen = @TopOpen,
        TopClose = @TopClose,
        InitPin = @InitPin,
        InitOpen = @InitOpen,
        InitClose = @InitClose,
        MaximumPrint = @MaximumPrint,
        PrintX = @PrintX,
        PrintY = @PrintY,
        Funny_1PaperPrice = @Funny_1PaperPrice,
        Funny_2PaperPrice = @Funny_2PaperPrice,
        Funny_3PaperPrice = @Funny_3PaperPrice,
        Funny_AdditionalPrice = @Funny_AdditionalPrice,
        Funny_Cash = @Funny_Cash,
        Funny_Barcode = @Funny_Barcode,
        Funny_CreditCard = @Funny_CreditCard,
        Funny_Gateway = @Funny_Gateway,
        Funny_Freepass = @Funny_Freepass,
        Funny_AFMode = @Funny_AFMode,
        Funny_EvAFMode = @Funny_EvAFMode,
        Funny_CaptureTime = @Funny_CaptureTime,
        Funny_Mail = @Funny_Mail,
        Funny_Print = @Funny_Print,
        Bio_1PaperPrice = @Bio_1PaperPrice,
        Bio_2PaperPrice = @Bio_2PaperPrice,
        Bio_3PaperPrice = @Bio_3PaperPrice,
        Bio_AdditionalPrice = @Bio_AdditionalPrice,
        Bio_Cash = @Bio_Cash,
        Bio_Barcode = @Bio_Barcode,
        Bio_CreditCard = @Bio_CreditCard,
        Bio_Gateway = @Bio_Gateway,
        Bio_Freepass = @Bio_Freepass,
        Bio_AFMode = @Bio_AFMode,
        Bio_EvAFMode = @Bio_EvAFMode,
        Bio_CaptureTime = @Bio_CaptureTime,
        Bio_Mail = @Bio_Mail,
        Bio_Print = @Bio_Print,
        Bio_Decupe = @Bio_Decupe,
        Bio_SaveFlash = @Bio_SaveFlash,
        Bio_SaveXML = @Bio_SaveXML,
        Bio_AddIdentiyPrice = @Bio_AddIdentiyPrice,
        Bio_AddVisaPrice = @Bio_AddVisaPrice,
        Bio_AddPasaportPrice = @Bio_AddPasaportPrice,
        Bio_PrintType = @Bio_PrintType,
        Bio_Keyboard = @Bio_Keyboard,
        Phone_1PaperPrice = @Phone_1PaperPrice,
        Phone_2PaperPrice = @Phone_2PaperPrice,
        Phone_3PaperPrice = @Phone_3PaperPrice,
        Phone_AdditionalPrice = @Phone_AdditionalPrice,
        Phone_Cash = @Phone_Cash,
        Phone_Barcode = @Phone_Barcode,
        Phone_CreditCard = @Phone_CreditCard,
        Phone_Gateway = @Phone_Gateway,
        Phone_Freepass = @Phone_Freepass,
        Phone_Mail = @Phone_Mail,
        Phone_Print = @Phone_Print,
        Popcorn_AFMode = @Popcorn_AFMode,
        Popcorn_EvAFMode = @Popcorn_EvAFMode,
        Popcorn_CaptureTime = @Popcorn_CaptureTime,
        Popcorn_Mail = @Popcorn_Mail,
        Popcorn_Print = @Popcorn_Print,
        sGroup = @sGroup,
        [Update] = @Update,
        Fotoroll_1PaperPrice = @Fotoroll_1PaperPrice,
        Fotoroll_2PaperPrice = @Fotoroll_2PaperPrice,
        Fotoroll_3PaperPrice = @Fotoroll_3PaperPrice,
        Fotoroll_AdditionalPrice = @Fotoroll_AdditionalPrice,
        Fotoroll_Cash = @Fotoroll_Cash,
        Fotoroll_Barcode = @Fotoroll_Barcode,
        Fotoroll_CreditCard = @Fotoroll_CreditCard,
        Fotoroll_Gateway = @Fotoroll_Gateway,
        Fotoroll_Freepass = @Fotoroll_Freepass,
        Fotoroll_AFMode = @Fotoroll_AFMode,
        Fotoroll_EvAFMode = @Fotoroll_EvAFMode,
        Fotoroll_CaptureTime = @Fotoroll_CaptureTime,
        Fotoroll_Mail = @Fotoroll_Mail,
        Fotoroll_Print = @Fotoroll_Print,
        Filmark_1PaperPrice = @Filmark_1PaperPrice,
        Filmark_2PaperPrice = @Filmark_2PaperPrice,
        Filmark_3PaperPrice = @Filmark_3PaperPrice,
        Filmark_AdditionalPrice = @Filmark_AdditionalPrice,
        Filmark_Cash = @Filmark_Cash,
        Filmark_Barcode = @Filmark_Barcode,
        Filmark_CreditCard = @Filmark_CreditCard,
        Filmark_Gateway = @Filmark_Gateway,
        Filmark_Freepass = @Filmark_Freepass,
        Filmark_AFMode = @Filmark_AFMode,
        Filmark_EvAFMode = @Filmark_EvAFMode,
        Filmark_CaptureTime = @Filmark_CaptureTime,
        Filmark_Mail = @Filmark_Mail,
        Filmark_Print = @Filmark_Print,
        LanguageCode = @LanguageCode,
        Fuar = @Fuar,
        Postcard_1PaperPrice = @Postcard_1PaperPrice,
        Postcard_2PaperPrice = @Postcard_2PaperPrice,
        Postcard_3PaperPrice = @Postcard_3PaperPrice,
        Postcard_AdditionalPrice = @Postcard_AdditionalPrice,
        Postcard_Cash = @Postcard_Cash,
        Postcard_Barcode = @Postcard_Barcode,
        Postcard_CreditCard = @Postcard_CreditCard,
        Postcard_Gateway = @Postcard_Gateway,
        Postcard_Freepass = @Postcard_Freepass,
        Postcard_AFMode = @Postcard_AFMode,
        Postcard_EvAFMode = @Postcard_EvAFMode,
        Postcard_CaptureTime = @Postcard_CaptureTime,
        Postcard_Mail = @Postcard_Mail,
        Postcard_Print = @Postcard_Print,
        Description = @Description,
        Cpu = @Cpu,
        Ram = @Ram,
        BarcodeExists = @BarcodeExists,
        Verifone = @Verifone,
        BKMTech = @BKMTech,
        CreditCardNone = @CreditCardNone,
        BKMTechSerial = @BKMTechSerial,
        BKMTechFlutterBase = @BKMTechFlutterBase,
        Hugin = @Hugin,
        Funny_SinglePrint = @Funny_SinglePrint,
        Bio_SinglePrint = @Bio_SinglePrint,
        Phone_SinglePrint = @Phone_SinglePrint,
        Fotoroll_SinglePrint = @Fotoroll_SinglePrint,
        Filmark_SinglePrint = @Filmark_SinglePrint,
        Postcard_SinglePrint = @Postcard_SinglePrint,
        TerminalNo = @TerminalNo,
        Vertical = @Vertical,
        FunnyCampain = @FunnyCampain,
        BioCampain = @BioCampain,
        PhoneCampain = @PhoneCampain,
        FotorollCampain = @FotorollCampain,
        FilmarkCampain = @FilmarkCampain,
        PostcardCampain = @PostcardCampain,
        Suspend = @Suspend
    WHERE iID = @iDeviceID;

    SET @iResult = @@ROWCOUNT;
GO

-- The booth polls Restart and restarts itself.
CREATE OR ALTER PROCEDURE UPDATE_RESTART
    @iDeviceID int,
    @iResult tinyint OUTPUT
AS
    UPDATE Devices SET Restart = 1 WHERE iID = @iDeviceID;

    SET @iResult = @@ROWCOUNT;
GO

-- The booth polls ExeRestart and restarts its program.
CREATE OR ALTER PROCEDURE UPDATE_EXE_RESTART
    @iDeviceID int,
    @iResult tinyint OUTPUT
AS
    UPDATE Devices SET ExeRestart = 1 WHERE iID = @iDeviceID;

    SET @iResult = @@ROWCOUNT;
GO

-- Reports. @sGroups is each group followed by '-' ("Merkez-Sahil-"); @dStart..@dEnd are whole days, inclusive.

-- Mali: a row per booth, with the number of its sales and their total.
CREATE OR ALTER PROCEDURE GET_SPECIAL_REPORT
    @dStart datetime,
    @dEnd datetime,
    @sGroups nvarchar(255)
AS
    SELECT d.sDevice AS [CİHAZ], d.sGroup AS [GRUP],
           COUNT(s.iID) AS [SATIŞ], ISNULL(SUM(s.Amount), 0) AS [TUTAR]
    FROM Devices d
    LEFT JOIN Sales s ON s.iDeviceID = d.iID
        AND CAST(s.dSale AS date) BETWEEN CAST(@dStart AS date) AND CAST(@dEnd AS date)
    WHERE CHARINDEX(N'-' + d.sGroup + N'-', N'-' + @sGroups) > 0
    GROUP BY d.sDevice, d.sGroup
    ORDER BY d.sGroup, d.sDevice;
GO

-- Ülke Dağılım: the biometric sales per country.
CREATE OR ALTER PROCEDURE GET_BIOMETRIC_COUNTRY_USAGE_REPORT
    @dStart datetime,
    @dEnd datetime,
    @sGroups nvarchar(255)
AS
    SELECT s.Country AS [ÜLKE], COUNT(*) AS [SATIŞ], SUM(s.Amount) AS [TUTAR]
    FROM Sales s
    JOIN Devices d ON d.iID = s.iDeviceID
    WHERE s.Menu = N'Biometric'
        AND CAST(s.dSale AS date) BETWEEN CAST(@dStart AS date) AND CAST(@dEnd AS date)
        AND CHARINDEX(N'-' + d.sGroup + N'-', N'-' + @sGroups) > 0
    GROUP BY s.Country
    ORDER BY [SATIŞ] DESC;
GO

-- Terminal Dağılımı: the booths with their terminal numbers.
CREATE OR ALTER PROCEDURE GET_TERMINAL
    @sGroups nvarchar(255)
AS
    SELECT sDevice AS [CİHAZ], sGroup AS [GRUP], TerminalNo, BankaTerminalNo
    FROM Devices
    WHERE CHARINDEX(N'-' + sGroup + N'-', N'-' + @sGroups) > 0
    ORDER BY sGroup, sDevice;
GO
