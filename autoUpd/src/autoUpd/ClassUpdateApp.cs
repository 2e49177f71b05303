/*
 * Shapes for XmlSerializer. UpdateApp lists the versions the server offers, with download links.
 * UpdateAppLocal records the versions already installed on this machine.
 */
using System.Collections.Generic;

namespace autoUpd
{
    public class UpdateApp
    {
        public List<VersionApp> item;
    }
    public class VersionApp
    {
        public string number;
        public string linkUrl;
        public List<string> fileName;
        public string dateModified;

    }
    public class UpdateAppLocal
    {
        public List<VersionAppLocal> item;
    }
    public class VersionAppLocal
    {
        public string number;
        public string dateModified;

    }
}
