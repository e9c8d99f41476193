/*
 * Three extraction callbacks: one passes finished text in a StringBuilder, and the others pass an
 * XmlDocument and radio, returning status through ref, plus errorMessage or upName.
 */
using RPM2_Utilities;
using System.Text;
using System.Xml;

namespace RPM2_RadioOperations
{
    public delegate void RadioExtractCompletedDelegate(System.Text.StringBuilder stringval);
    public delegate void RadioExtractDelegate(XmlDocument doc, string sender, bool isRequireSound, Radios radioName, ref bool status, ref string errorMessage);
    public delegate void RadioExtractUPDelegate(XmlDocument doc, string sender, bool isRequireSound, Radios radioName, ref bool status, string upName);

}
