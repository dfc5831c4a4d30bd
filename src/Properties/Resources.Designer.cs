namespace base5.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("base5.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap _7seg {
            get {
                object obj = ResourceManager.GetObject("7seg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap add_file24 {
            get {
                object obj = ResourceManager.GetObject("add_file24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap addCrist_24green {
            get {
                object obj = ResourceManager.GetObject("addCrist_24green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap addDel_242g {
            get {
                object obj = ResourceManager.GetObject("addDel_242g", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap addDel_242w {
            get {
                object obj = ResourceManager.GetObject("addDel_242w", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap addDel_24Br1 {
            get {
                object obj = ResourceManager.GetObject("addDel_24Br1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap addDel_24g {
            get {
                object obj = ResourceManager.GetObject("addDel_24g", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap addDel_24w {
            get {
                object obj = ResourceManager.GetObject("addDel_24w", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap addFile16 {
            get {
                object obj = ResourceManager.GetObject("addFile16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap addFile16_autosave {
            get {
                object obj = ResourceManager.GetObject("addFile16_autosave", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap addFile16_clone {
            get {
                object obj = ResourceManager.GetObject("addFile16_clone", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap addFile16_rename {
            get {
                object obj = ResourceManager.GetObject("addFile16_rename", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap addFile16_save {
            get {
                object obj = ResourceManager.GetObject("addFile16_save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap adjust1b {
            get {
                object obj = ResourceManager.GetObject("adjust1b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap alarm_clock {
            get {
                object obj = ResourceManager.GetObject("alarm_clock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap anima_R0 {
            get {
                object obj = ResourceManager.GetObject("anima_R0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_9x5down {
            get {
                object obj = ResourceManager.GetObject("arrow_9x5down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_downG {
            get {
                object obj = ResourceManager.GetObject("arrow_downG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_SL {
            get {
                object obj = ResourceManager.GetObject("arrow_SL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_SM {
            get {
                object obj = ResourceManager.GetObject("arrow_SM", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_SP {
            get {
                object obj = ResourceManager.GetObject("arrow_SP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_SR {
            get {
                object obj = ResourceManager.GetObject("arrow_SR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_updownW1 {
            get {
                object obj = ResourceManager.GetObject("arrow_updownW1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_updownW1b {
            get {
                object obj = ResourceManager.GetObject("arrow_updownW1b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_updownW2 {
            get {
                object obj = ResourceManager.GetObject("arrow_updownW2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_upG {
            get {
                object obj = ResourceManager.GetObject("arrow_upG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_whiteDown {
            get {
                object obj = ResourceManager.GetObject("arrow_whiteDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_whiteUp {
            get {
                object obj = ResourceManager.GetObject("arrow_whiteUp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow15_down2 {
            get {
                object obj = ResourceManager.GetObject("arrow15_down2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow15_down21 {
            get {
                object obj = ResourceManager.GetObject("arrow15_down21", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap B0_blank {
            get {
                object obj = ResourceManager.GetObject("B0_blank", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap binSw_D0 {
            get {
                object obj = ResourceManager.GetObject("binSw_D0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap blink_24x15_1 {
            get {
                object obj = ResourceManager.GetObject("blink_24x15_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap blink_24x15_2 {
            get {
                object obj = ResourceManager.GetObject("blink_24x15_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap blink_28x19 {
            get {
                object obj = ResourceManager.GetObject("blink_28x19", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap blink_28x191 {
            get {
                object obj = ResourceManager.GetObject("blink_28x191", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap blueCircle_left {
            get {
                object obj = ResourceManager.GetObject("blueCircle_left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap button_50off {
            get {
                object obj = ResourceManager.GetObject("button_50off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap button20_green0 {
            get {
                object obj = ResourceManager.GetObject("button20_green0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap button20_red0 {
            get {
                object obj = ResourceManager.GetObject("button20_red0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap button20_red01 {
            get {
                object obj = ResourceManager.GetObject("button20_red01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap button20_yellow0 {
            get {
                object obj = ResourceManager.GetObject("button20_yellow0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap buttonGreen {
            get {
                object obj = ResourceManager.GetObject("buttonGreen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap buttonGreen1 {
            get {
                object obj = ResourceManager.GetObject("buttonGreen1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap buttonGreen2 {
            get {
                object obj = ResourceManager.GetObject("buttonGreen2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap buttonRed {
            get {
                object obj = ResourceManager.GetObject("buttonRed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap buttonRed1 {
            get {
                object obj = ResourceManager.GetObject("buttonRed1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap buttonWhite {
            get {
                object obj = ResourceManager.GetObject("buttonWhite", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap buttonWhite1 {
            get {
                object obj = ResourceManager.GetObject("buttonWhite1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream camera1 {
            get {
                return ResourceManager.GetStream("camera1", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream camera2 {
            get {
                return ResourceManager.GetStream("camera2", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap check_red {
            get {
                object obj = ResourceManager.GetObject("check_red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap check_red1 {
            get {
                object obj = ResourceManager.GetObject("check_red1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap chron_24 {
            get {
                object obj = ResourceManager.GetObject("chron_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap chron_241 {
            get {
                object obj = ResourceManager.GetObject("chron_241", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap chron_242 {
            get {
                object obj = ResourceManager.GetObject("chron_242", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap chrono_24x15 {
            get {
                object obj = ResourceManager.GetObject("chrono_24x15", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap circle_10broun {
            get {
                object obj = ResourceManager.GetObject("circle_10broun", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap circle_10gray {
            get {
                object obj = ResourceManager.GetObject("circle_10gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap circle_10red {
            get {
                object obj = ResourceManager.GetObject("circle_10red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap circle_10red1 {
            get {
                object obj = ResourceManager.GetObject("circle_10red1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap circle_10white {
            get {
                object obj = ResourceManager.GetObject("circle_10white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap circle_10white1 {
            get {
                object obj = ResourceManager.GetObject("circle_10white1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap circle_20_0 {
            get {
                object obj = ResourceManager.GetObject("circle_20_0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap circle_Bminus {
            get {
                object obj = ResourceManager.GetObject("circle_Bminus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap circle_Bplus {
            get {
                object obj = ResourceManager.GetObject("circle_Bplus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap circle_Bplus1 {
            get {
                object obj = ResourceManager.GetObject("circle_Bplus1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap circle_Bplus2 {
            get {
                object obj = ResourceManager.GetObject("circle_Bplus2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap circle20w {
            get {
                object obj = ResourceManager.GetObject("circle20w", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Circuit_NN {
            get {
                object obj = ResourceManager.GetObject("Circuit_NN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Circuit_UN {
            get {
                object obj = ResourceManager.GetObject("Circuit_UN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap clock_sync {
            get {
                object obj = ResourceManager.GetObject("clock_sync", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap clock_sync1 {
            get {
                object obj = ResourceManager.GetObject("clock_sync1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap clock24 {
            get {
                object obj = ResourceManager.GetObject("clock24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap colorSel_X {
            get {
                object obj = ResourceManager.GetObject("colorSel_X", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap comment_green {
            get {
                object obj = ResourceManager.GetObject("comment_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap comment_W0 {
            get {
                object obj = ResourceManager.GetObject("comment_W0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap compare_eq {
            get {
                object obj = ResourceManager.GetObject("compare_eq", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap compare_ge {
            get {
                object obj = ResourceManager.GetObject("compare_ge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap compare_gt {
            get {
                object obj = ResourceManager.GetObject("compare_gt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap compare_le {
            get {
                object obj = ResourceManager.GetObject("compare_le", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap compare_lt {
            get {
                object obj = ResourceManager.GetObject("compare_lt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap compare_ne {
            get {
                object obj = ResourceManager.GetObject("compare_ne", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap connect_b2 {
            get {
                object obj = ResourceManager.GetObject("connect_b2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap connectAbsent {
            get {
                object obj = ResourceManager.GetObject("connectAbsent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap connectDetection {
            get {
                object obj = ResourceManager.GetObject("connectDetection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap corner_broun {
            get {
                object obj = ResourceManager.GetObject("corner_broun", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap corner_green {
            get {
                object obj = ResourceManager.GetObject("corner_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap corner_red {
            get {
                object obj = ResourceManager.GetObject("corner_red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap corner_yellow {
            get {
                object obj = ResourceManager.GetObject("corner_yellow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] cursor19 {
            get {
                object obj = ResourceManager.GetObject("cursor19", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] cursor19cross {
            get {
                object obj = ResourceManager.GetObject("cursor19cross", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] cursor19move {
            get {
                object obj = ResourceManager.GetObject("cursor19move", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] cursor19put {
            get {
                object obj = ResourceManager.GetObject("cursor19put", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] cursor19target {
            get {
                object obj = ResourceManager.GetObject("cursor19target", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cyrcleGreenAdd {
            get {
                object obj = ResourceManager.GetObject("cyrcleGreenAdd", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cyrcleGreenAdd1 {
            get {
                object obj = ResourceManager.GetObject("cyrcleGreenAdd1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap debug_line {
            get {
                object obj = ResourceManager.GetObject("debug_line", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap debug_line1 {
            get {
                object obj = ResourceManager.GetObject("debug_line1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap debug_operation {
            get {
                object obj = ResourceManager.GetObject("debug_operation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap debug_operation1 {
            get {
                object obj = ResourceManager.GetObject("debug_operation1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap debug_run {
            get {
                object obj = ResourceManager.GetObject("debug_run", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap debug_runto {
            get {
                object obj = ResourceManager.GetObject("debug_runto", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap debug_runto1 {
            get {
                object obj = ResourceManager.GetObject("debug_runto1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap debug_setPC {
            get {
                object obj = ResourceManager.GetObject("debug_setPC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap debug_setPC1 {
            get {
                object obj = ResourceManager.GetObject("debug_setPC1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap delete_16 {
            get {
                object obj = ResourceManager.GetObject("delete_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap delete_22x9 {
            get {
                object obj = ResourceManager.GetObject("delete_22x9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap delete_22x91 {
            get {
                object obj = ResourceManager.GetObject("delete_22x91", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap delete_22x92 {
            get {
                object obj = ResourceManager.GetObject("delete_22x92", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap device {
            get {
                object obj = ResourceManager.GetObject("device", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap device_24x15 {
            get {
                object obj = ResourceManager.GetObject("device_24x15", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap device_24x151 {
            get {
                object obj = ResourceManager.GetObject("device_24x151", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap downGray {
            get {
                object obj = ResourceManager.GetObject("downGray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap downGray1 {
            get {
                object obj = ResourceManager.GetObject("downGray1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap downGray11 {
            get {
                object obj = ResourceManager.GetObject("downGray11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap drag_exchange {
            get {
                object obj = ResourceManager.GetObject("drag_exchange", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap editMode1 {
            get {
                object obj = ResourceManager.GetObject("editMode1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap editorF {
            get {
                object obj = ResourceManager.GetObject("editorF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap editorF2 {
            get {
                object obj = ResourceManager.GetObject("editorF2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap error16_1 {
            get {
                object obj = ResourceManager.GetObject("error16_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap exit_16 {
            get {
                object obj = ResourceManager.GetObject("exit_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap exit_23 {
            get {
                object obj = ResourceManager.GetObject("exit_23", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap exit_23a {
            get {
                object obj = ResourceManager.GetObject("exit_23a", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap expand15b {
            get {
                object obj = ResourceManager.GetObject("expand15b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap eye2 {
            get {
                object obj = ResourceManager.GetObject("eye2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap eye20_blue {
            get {
                object obj = ResourceManager.GetObject("eye20_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap eye21 {
            get {
                object obj = ResourceManager.GetObject("eye21", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap filter_24x15 {
            get {
                object obj = ResourceManager.GetObject("filter_24x15", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap filter0 {
            get {
                object obj = ResourceManager.GetObject("filter0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap filter16_1 {
            get {
                object obj = ResourceManager.GetObject("filter16_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap filter16_2 {
            get {
                object obj = ResourceManager.GetObject("filter16_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap filterL1 {
            get {
                object obj = ResourceManager.GetObject("filterL1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap find_B {
            get {
                object obj = ResourceManager.GetObject("find_B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap find_B1 {
            get {
                object obj = ResourceManager.GetObject("find_B1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap find_B2 {
            get {
                object obj = ResourceManager.GetObject("find_B2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap flash16w {
            get {
                object obj = ResourceManager.GetObject("flash16w", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gear {
            get {
                object obj = ResourceManager.GetObject("gear", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gear2 {
            get {
                object obj = ResourceManager.GetObject("gear2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap hand16 {
            get {
                object obj = ResourceManager.GetObject("hand16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap LCD9x8 {
            get {
                object obj = ResourceManager.GetObject("LCD9x8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap led10_white {
            get {
                object obj = ResourceManager.GetObject("led10_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap LED7x4 {
            get {
                object obj = ResourceManager.GetObject("LED7x4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap LED7x41 {
            get {
                object obj = ResourceManager.GetObject("LED7x41", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap list_c {
            get {
                object obj = ResourceManager.GetObject("list_c", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap list_c1 {
            get {
                object obj = ResourceManager.GetObject("list_c1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap list_selected {
            get {
                object obj = ResourceManager.GetObject("list_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap list_w {
            get {
                object obj = ResourceManager.GetObject("list_w", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap list_w2 {
            get {
                object obj = ResourceManager.GetObject("list_w2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap list0 {
            get {
                object obj = ResourceManager.GetObject("list0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap list01 {
            get {
                object obj = ResourceManager.GetObject("list01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap List1 {
            get {
                object obj = ResourceManager.GetObject("List1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap list2 {
            get {
                object obj = ResourceManager.GetObject("list2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap math15_AND {
            get {
                object obj = ResourceManager.GetObject("math15_AND", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap math15_dev {
            get {
                object obj = ResourceManager.GetObject("math15_dev", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap math15_dot {
            get {
                object obj = ResourceManager.GetObject("math15_dot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap math15_lpar {
            get {
                object obj = ResourceManager.GetObject("math15_lpar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap math15_mul {
            get {
                object obj = ResourceManager.GetObject("math15_mul", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap math15_mul1 {
            get {
                object obj = ResourceManager.GetObject("math15_mul1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap math15_point {
            get {
                object obj = ResourceManager.GetObject("math15_point", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap math15_rpar {
            get {
                object obj = ResourceManager.GetObject("math15_rpar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap math16_add {
            get {
                object obj = ResourceManager.GetObject("math16_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap math16_sub {
            get {
                object obj = ResourceManager.GetObject("math16_sub", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mnemonic_R {
            get {
                object obj = ResourceManager.GetObject("mnemonic_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mnemonic_V2 {
            get {
                object obj = ResourceManager.GetObject("mnemonic_V2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] move_lr {
            get {
                object obj = ResourceManager.GetObject("move_lr", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static System.Drawing.Bitmap move_T_left {
            get {
                object obj = ResourceManager.GetObject("move_T_left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] move_ud {
            get {
                object obj = ResourceManager.GetObject("move_ud", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static System.Drawing.Bitmap oval_yellow_26x18 {
            get {
                object obj = ResourceManager.GetObject("oval_yellow_26x18", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap play_82 {
            get {
                object obj = ResourceManager.GetObject("play_82", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap play_82a {
            get {
                object obj = ResourceManager.GetObject("play_82a", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap play_83 {
            get {
                object obj = ResourceManager.GetObject("play_83", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap play_b {
            get {
                object obj = ResourceManager.GetObject("play_b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap play_b1 {
            get {
                object obj = ResourceManager.GetObject("play_b1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap play_stepC {
            get {
                object obj = ResourceManager.GetObject("play_stepC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap play_stepE {
            get {
                object obj = ResourceManager.GetObject("play_stepE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap play_stepEW {
            get {
                object obj = ResourceManager.GetObject("play_stepEW", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap play_w1 {
            get {
                object obj = ResourceManager.GetObject("play_w1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap play20_3 {
            get {
                object obj = ResourceManager.GetObject("play20_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap play20_4 {
            get {
                object obj = ResourceManager.GetObject("play20_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ports_1 {
            get {
                object obj = ResourceManager.GetObject("ports_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap replace_24 {
            get {
                object obj = ResourceManager.GetObject("replace_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap replace_b {
            get {
                object obj = ResourceManager.GetObject("replace_b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap replace_b2 {
            get {
                object obj = ResourceManager.GetObject("replace_b2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap replace_get_b {
            get {
                object obj = ResourceManager.GetObject("replace_get_b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap resizer_22x4 {
            get {
                object obj = ResourceManager.GetObject("resizer_22x4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap restart_G24 {
            get {
                object obj = ResourceManager.GetObject("restart_G24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap restart_G241 {
            get {
                object obj = ResourceManager.GetObject("restart_G241", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap restart_G242 {
            get {
                object obj = ResourceManager.GetObject("restart_G242", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap save {
            get {
                object obj = ResourceManager.GetObject("save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap save16_gray {
            get {
                object obj = ResourceManager.GetObject("save16_gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap save16_red {
            get {
                object obj = ResourceManager.GetObject("save16_red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap save17b {
            get {
                object obj = ResourceManager.GetObject("save17b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap save17r {
            get {
                object obj = ResourceManager.GetObject("save17r", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap scissors1 {
            get {
                object obj = ResourceManager.GetObject("scissors1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap scissors2 {
            get {
                object obj = ResourceManager.GetObject("scissors2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sens_R {
            get {
                object obj = ResourceManager.GetObject("sens_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sens_Rv {
            get {
                object obj = ResourceManager.GetObject("sens_Rv", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sens_U {
            get {
                object obj = ResourceManager.GetObject("sens_U", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sens_U1 {
            get {
                object obj = ResourceManager.GetObject("sens_U1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sensor_graph {
            get {
                object obj = ResourceManager.GetObject("sensor_graph", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap settings_19_2 {
            get {
                object obj = ResourceManager.GetObject("settings_19-2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap settings_24b {
            get {
                object obj = ResourceManager.GetObject("settings_24b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap settings_24b1 {
            get {
                object obj = ResourceManager.GetObject("settings_24b1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Settings_32 {
            get {
                object obj = ResourceManager.GetObject("Settings_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap settings_T19 {
            get {
                object obj = ResourceManager.GetObject("settings_T19", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap settings24 {
            get {
                object obj = ResourceManager.GetObject("settings24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap settings241 {
            get {
                object obj = ResourceManager.GetObject("settings241", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap settings242 {
            get {
                object obj = ResourceManager.GetObject("settings242", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sound_G1 {
            get {
                object obj = ResourceManager.GetObject("sound_G1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sound_G2 {
            get {
                object obj = ResourceManager.GetObject("sound_G2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sound2on {
            get {
                object obj = ResourceManager.GetObject("sound2on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap split_H0 {
            get {
                object obj = ResourceManager.GetObject("split_H0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap split_V0 {
            get {
                object obj = ResourceManager.GetObject("split_V0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap stat_write {
            get {
                object obj = ResourceManager.GetObject("stat_write", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap stat_write1 {
            get {
                object obj = ResourceManager.GetObject("stat_write1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap stopwatch_24_2 {
            get {
                object obj = ResourceManager.GetObject("stopwatch_24_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tablet24 {
            get {
                object obj = ResourceManager.GetObject("tablet24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Time24 {
            get {
                object obj = ResourceManager.GetObject("Time24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap underline {
            get {
                object obj = ResourceManager.GetObject("underline", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap undo16bRedo {
            get {
                object obj = ResourceManager.GetObject("undo16bRedo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap undo16bRedo1 {
            get {
                object obj = ResourceManager.GetObject("undo16bRedo1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap undo16bRedo2 {
            get {
                object obj = ResourceManager.GetObject("undo16bRedo2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap undoredo_1 {
            get {
                object obj = ResourceManager.GetObject("undoredo_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap undoredo_2 {
            get {
                object obj = ResourceManager.GetObject("undoredo_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap used {
            get {
                object obj = ResourceManager.GetObject("used", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap view1 {
            get {
                object obj = ResourceManager.GetObject("view1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap warn {
            get {
                object obj = ResourceManager.GetObject("warn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap warn1 {
            get {
                object obj = ResourceManager.GetObject("warn1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap warn2 {
            get {
                object obj = ResourceManager.GetObject("warn2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap warnCircle15_G {
            get {
                object obj = ResourceManager.GetObject("warnCircle15_G", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap write_p1 {
            get {
                object obj = ResourceManager.GetObject("write_p1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap write_p2 {
            get {
                object obj = ResourceManager.GetObject("write_p2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap write_p21 {
            get {
                object obj = ResourceManager.GetObject("write_p21", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Wrong {
            get {
                object obj = ResourceManager.GetObject("Wrong", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
