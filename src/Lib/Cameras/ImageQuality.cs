namespace EOSDigital.SDK
{
    /// <summary>
    /// Canon EDSDK image qualities: L/M/S size, R for RAW, J for JPEG, F fine, N normal
    /// </summary>
    public enum ImageQuality : uint
    {
        LJ = 0x0010ff0f,
        LJF = 0x0013ff0f,
        LJN = 0x0012ff0f,
        MJF = 0x0113ff0f,
        MJN = 0x0112ff0f,
        SJ = 0x0210ff0f,
        SJF = 0x0213ff0f,
        SJN = 0x0212ff0f,
        M1J = 0x0510ff0f,
        M2J = 0x0610ff0f,
        S1JF = 0x0e13ff0f,
        S1JN = 0x0e12ff0f,
        S2JF = 0x0f13ff0f,
        S3JF = 0x1013ff0f,
        LR = 0x0064ff0f,
        LRLJF = 0x00640013,
        LRLJN = 0x00640012,
        LRMJF = 0x00640113,
        LRMJN = 0x00640112,
        LRSJF = 0x00640213,
        LRSJN = 0x00640212,
        MR = 0x0164ff0f,
        SR = 0x0264ff0f,
        Unknown = 0xffffffff,
    }
}
