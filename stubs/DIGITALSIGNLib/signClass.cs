// Placeholder for the USB key signing component stand-in (compile-only; replaced by the real one).
namespace DIGITALSIGNLib
{
    public class signClass
    {
        public int SelectCert(int nType) { return 0; }
        public string GetCertConext() { return string.Empty; }
        public string GetCertUnitName() { return string.Empty; }
        public string GetCertValidDate() { return string.Empty; }
        public string GetCertOperNo() { return string.Empty; }
        public string GetSelCertSign() { return string.Empty; }
        public string GetSelCertEncrypt() { return string.Empty; }
        public string SignFile(string strFile, int nFlag) { return string.Empty; }
    }
}
