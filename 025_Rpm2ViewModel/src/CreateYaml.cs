/*
 * Plain container of public fields with no behavior: two strings, a PersonalitySynopsisViewModel
 * reference and five string lists, none initialized here, so each starts null.
 */
using System;
using System.Collections.Generic;

namespace RPM2_ViewModel
{
    public class CreateYaml
    {
        public String persData;
        public String persSynopsisData;
        public PersonalitySynopsisViewModel persSynopData;

        public List<String> persSysData;
        public List<String> persSetData;
        public List<String> persOptData;
        public List<String> persZonData;
        public List<String> persListData;
    }
}
