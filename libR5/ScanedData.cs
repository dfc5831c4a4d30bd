/*
 * Carries one scan's results; the list data stays null until set, and the three flags start false.
 */
using System.Collections.Generic;

namespace libR5
{
    public class ScanedData
    {
        // nothing scanned yet: an empty declaration and profile
        public Declaration declaration = new Declaration();
        public PROFILE profile = new PROFILE("");
        public bool wasScannedColor { get; set; }
        public bool dataOK { get; set; }
        public List<int> data { get; set; }
        public bool foundProfileNameInFiles { get; set; }
    }
}
