class ProductAttributes
{
	//Reg path for ProdName
	public const string sRegistrySettingLocation = @"Software\Belnelia\Aspen Utilities\";
	public const string sProductVersion = "38.0";
    //this version for registering
    public const string ExternalVersion = "V12";
    /// <summary>
    /// Product-selection flags read as static settings; only one of ECM and AUP is set here.
    /// </summary>
    public static bool bProductIsECM = false;
    public static bool bProductIsAUP = true;
}
