namespace GarviZa.Data.Properties {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources_Convention {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources_Convention() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GarviZa.Data.Properties.Resources.Convention", typeof(Resources_Convention).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die And ähnelt.
        /// </summary>
        public static string Enum_BooleanFunctionType_And {
            get {
                return ResourceManager.GetString("Enum_BooleanFunctionType_And", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nand ähnelt.
        /// </summary>
        public static string Enum_BooleanFunctionType_Nand {
            get {
                return ResourceManager.GetString("Enum_BooleanFunctionType_Nand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nor ähnelt.
        /// </summary>
        public static string Enum_BooleanFunctionType_Nor {
            get {
                return ResourceManager.GetString("Enum_BooleanFunctionType_Nor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Or ähnelt.
        /// </summary>
        public static string Enum_BooleanFunctionType_Or {
            get {
                return ResourceManager.GetString("Enum_BooleanFunctionType_Or", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Xnor ähnelt.
        /// </summary>
        public static string Enum_BooleanFunctionType_Xnor {
            get {
                return ResourceManager.GetString("Enum_BooleanFunctionType_Xnor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Xor ähnelt.
        /// </summary>
        public static string Enum_BooleanFunctionType_Xor {
            get {
                return ResourceManager.GetString("Enum_BooleanFunctionType_Xor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die B125 ähnelt.
        /// </summary>
        public static string Enum_CanBaudRate__125 {
            get {
                return ResourceManager.GetString("Enum_CanBaudRate__125", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die B250 ähnelt.
        /// </summary>
        public static string Enum_CanBaudRate__250 {
            get {
                return ResourceManager.GetString("Enum_CanBaudRate__250", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die B500 ähnelt.
        /// </summary>
        public static string Enum_CanBaudRate__500 {
            get {
                return ResourceManager.GetString("Enum_CanBaudRate__500", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die APuls ähnelt.
        /// </summary>
        public static string Enum_IoSignalType_APulse {
            get {
                return ResourceManager.GetString("Enum_IoSignalType_APulse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BPuls ähnelt.
        /// </summary>
        public static string Enum_IoSignalType_BPulse {
            get {
                return ResourceManager.GetString("Enum_IoSignalType_BPulse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CPuls ähnelt.
        /// </summary>
        public static string Enum_IoSignalType_CPulse {
            get {
                return ResourceManager.GetString("Enum_IoSignalType_CPulse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DPuls ähnelt.
        /// </summary>
        public static string Enum_IoSignalType_DPulse {
            get {
                return ResourceManager.GetString("Enum_IoSignalType_DPulse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NAPuls ähnelt.
        /// </summary>
        public static string Enum_IoSignalType_NAPulse {
            get {
                return ResourceManager.GetString("Enum_IoSignalType_NAPulse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NBPuls ähnelt.
        /// </summary>
        public static string Enum_IoSignalType_NBPulse {
            get {
                return ResourceManager.GetString("Enum_IoSignalType_NBPulse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NCPuls ähnelt.
        /// </summary>
        public static string Enum_IoSignalType_NCPulse {
            get {
                return ResourceManager.GetString("Enum_IoSignalType_NCPulse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NDPuls ähnelt.
        /// </summary>
        public static string Enum_IoSignalType_NDPulse {
            get {
                return ResourceManager.GetString("Enum_IoSignalType_NDPulse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ossd ähnelt.
        /// </summary>
        public static string Enum_IoSignalType_Ossd {
            get {
                return ResourceManager.GetString("Enum_IoSignalType_Ossd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Plus ähnelt.
        /// </summary>
        public static string Enum_IoSignalType_Plus {
            get {
                return ResourceManager.GetString("Enum_IoSignalType_Plus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zero ähnelt.
        /// </summary>
        public static string Enum_IoSignalType_Zero {
            get {
                return ResourceManager.GetString("Enum_IoSignalType_Zero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Blue ähnelt.
        /// </summary>
        public static string Enum_MemoryColor_Blue {
            get {
                return ResourceManager.GetString("Enum_MemoryColor_Blue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gold ähnelt.
        /// </summary>
        public static string Enum_MemoryColor_Gold {
            get {
                return ResourceManager.GetString("Enum_MemoryColor_Gold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Green ähnelt.
        /// </summary>
        public static string Enum_MemoryColor_Green {
            get {
                return ResourceManager.GetString("Enum_MemoryColor_Green", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Purple ähnelt.
        /// </summary>
        public static string Enum_MemoryColor_Purple {
            get {
                return ResourceManager.GetString("Enum_MemoryColor_Purple", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unspecified ähnelt.
        /// </summary>
        public static string Enum_MemoryColor_Unspecified {
            get {
                return ResourceManager.GetString("Enum_MemoryColor_Unspecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DoubleNc ähnelt.
        /// </summary>
        public static string Enum_PinConfigurationMode_DoubleNc {
            get {
                return ResourceManager.GetString("Enum_PinConfigurationMode_DoubleNc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DoubleNcNo ähnelt.
        /// </summary>
        public static string Enum_PinConfigurationMode_DoubleNcNo {
            get {
                return ResourceManager.GetString("Enum_PinConfigurationMode_DoubleNcNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DoubleNo ähnelt.
        /// </summary>
        public static string Enum_PinConfigurationMode_DoubleNo {
            get {
                return ResourceManager.GetString("Enum_PinConfigurationMode_DoubleNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QuadNcNo ähnelt.
        /// </summary>
        public static string Enum_PinConfigurationMode_QuadNcNo {
            get {
                return ResourceManager.GetString("Enum_PinConfigurationMode_QuadNcNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SingleNc ähnelt.
        /// </summary>
        public static string Enum_PinConfigurationMode_SingleNc {
            get {
                return ResourceManager.GetString("Enum_PinConfigurationMode_SingleNc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SingleNo ähnelt.
        /// </summary>
        public static string Enum_PinConfigurationMode_SingleNo {
            get {
                return ResourceManager.GetString("Enum_PinConfigurationMode_SingleNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Black ähnelt.
        /// </summary>
        public static string Enum_PushButtonColor_Black {
            get {
                return ResourceManager.GetString("Enum_PushButtonColor_Black", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Blue ähnelt.
        /// </summary>
        public static string Enum_PushButtonColor_Blue {
            get {
                return ResourceManager.GetString("Enum_PushButtonColor_Blue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Green ähnelt.
        /// </summary>
        public static string Enum_PushButtonColor_Green {
            get {
                return ResourceManager.GetString("Enum_PushButtonColor_Green", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Red ähnelt.
        /// </summary>
        public static string Enum_PushButtonColor_Red {
            get {
                return ResourceManager.GetString("Enum_PushButtonColor_Red", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die White ähnelt.
        /// </summary>
        public static string Enum_PushButtonColor_White {
            get {
                return ResourceManager.GetString("Enum_PushButtonColor_White", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Yellow ähnelt.
        /// </summary>
        public static string Enum_PushButtonColor_Yellow {
            get {
                return ResourceManager.GetString("Enum_PushButtonColor_Yellow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die B ähnelt.
        /// </summary>
        public static string Enum_QConnector_B {
            get {
                return ResourceManager.GetString("Enum_QConnector_B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D ähnelt.
        /// </summary>
        public static string Enum_QConnector_D {
            get {
                return ResourceManager.GetString("Enum_QConnector_D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die F ähnelt.
        /// </summary>
        public static string Enum_QConnector_F {
            get {
                return ResourceManager.GetString("Enum_QConnector_F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die I ähnelt.
        /// </summary>
        public static string Enum_QConnector_I {
            get {
                return ResourceManager.GetString("Enum_QConnector_I", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die K ähnelt.
        /// </summary>
        public static string Enum_QConnector_K {
            get {
                return ResourceManager.GetString("Enum_QConnector_K", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unspecified ähnelt.
        /// </summary>
        public static string Enum_QConnector_Unspecified {
            get {
                return ResourceManager.GetString("Enum_QConnector_Unspecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ops100K ähnelt.
        /// </summary>
        public static string Enum_RelaySwitchingOperations_Ops100K {
            get {
                return ResourceManager.GetString("Enum_RelaySwitchingOperations_Ops100K", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ops1260 ähnelt.
        /// </summary>
        public static string Enum_RelaySwitchingOperations_Ops1260 {
            get {
                return ResourceManager.GetString("Enum_RelaySwitchingOperations_Ops1260", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ops3780 ähnelt.
        /// </summary>
        public static string Enum_RelaySwitchingOperations_Ops3780 {
            get {
                return ResourceManager.GetString("Enum_RelaySwitchingOperations_Ops3780", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unspecified ähnelt.
        /// </summary>
        public static string Enum_RelaySwitchingOperations_Unspecified {
            get {
                return ResourceManager.GetString("Enum_RelaySwitchingOperations_Unspecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die English ähnelt.
        /// </summary>
        public static string Enum_GarviZaLanguage_English {
            get {
                return ResourceManager.GetString("Enum_GarviZaLanguage_English", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die German ähnelt.
        /// </summary>
        public static string Enum_GarviZaLanguage_German {
            get {
                return ResourceManager.GetString("Enum_GarviZaLanguage_German", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spanish ähnelt.
        /// </summary>
        public static string Enum_GarviZaLanguage_Spanish {
            get {
                return ResourceManager.GetString("Enum_GarviZaLanguage_Spanish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Swedish ähnelt.
        /// </summary>
        public static string Enum_GarviZaLanguage_Swedish {
            get {
                return ResourceManager.GetString("Enum_GarviZaLanguage_Swedish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SystemDefault ähnelt.
        /// </summary>
        public static string Enum_GarviZaLanguage_SystemDefault {
            get {
                return ResourceManager.GetString("Enum_GarviZaLanguage_SystemDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dark ähnelt.
        /// </summary>
        public static string Enum_GarviZaThemeKey_Dark {
            get {
                return ResourceManager.GetString("Enum_GarviZaThemeKey_Dark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Light ähnelt.
        /// </summary>
        public static string Enum_GarviZaThemeKey_Light {
            get {
                return ResourceManager.GetString("Enum_GarviZaThemeKey_Light", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error ähnelt.
        /// </summary>
        public static string Enum_ValidationErrorSeverity_Error {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorSeverity_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Info ähnelt.
        /// </summary>
        public static string Enum_ValidationErrorSeverity_Info {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorSeverity_Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warning ähnelt.
        /// </summary>
        public static string Enum_ValidationErrorSeverity_Warning {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorSeverity_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Function Type ähnelt.
        /// </summary>
        public static string Prop_BooleanFunctionType {
            get {
                return ResourceManager.GetString("Prop_BooleanFunctionType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BooleanFunction can be switched between ANDs and ORs. Inversion is still based on the function&apos;s inverted state ähnelt.
        /// </summary>
        public static string Prop_BooleanFunctionType_ToolTip {
            get {
                return ResourceManager.GetString("Prop_BooleanFunctionType_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BtnPos1 ähnelt.
        /// </summary>
        public static string Prop_BtnPos1 {
            get {
                return ResourceManager.GetString("Prop_BtnPos1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BtnPos2 ähnelt.
        /// </summary>
        public static string Prop_BtnPos2 {
            get {
                return ResourceManager.GetString("Prop_BtnPos2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BtnPos3 ähnelt.
        /// </summary>
        public static string Prop_BtnPos3 {
            get {
                return ResourceManager.GetString("Prop_BtnPos3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BtnPos4 ähnelt.
        /// </summary>
        public static string Prop_BtnPos4 {
            get {
                return ResourceManager.GetString("Prop_BtnPos4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BtnPos5 ähnelt.
        /// </summary>
        public static string Prop_BtnPos5 {
            get {
                return ResourceManager.GetString("Prop_BtnPos5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Button Colour ähnelt.
        /// </summary>
        public static string Prop_ButtonColor {
            get {
                return ResourceManager.GetString("Prop_ButtonColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Color of the button that will be pressed and displayed in the dialog ähnelt.
        /// </summary>
        public static string Prop_ButtonColor_ToolTip {
            get {
                return ResourceManager.GetString("Prop_ButtonColor_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CAN Bitrate ähnelt.
        /// </summary>
        public static string Prop_CanBaudRate {
            get {
                return ResourceManager.GetString("Prop_CanBaudRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A higher speed will make the galaxy more reliable, especially on long lines or a lot of galaxies on the same can line. ähnelt.
        /// </summary>
        public static string Prop_CanBaudRate_ToolTip {
            get {
                return ResourceManager.GetString("Prop_CanBaudRate_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Color ähnelt.
        /// </summary>
        public static string Prop_Color {
            get {
                return ResourceManager.GetString("Prop_Color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Comment ähnelt.
        /// </summary>
        public static string Prop_Comment {
            get {
                return ResourceManager.GetString("Prop_Comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Any comment the programmer wants to add ähnelt.
        /// </summary>
        public static string Prop_Comment_ToolTip {
            get {
                return ResourceManager.GetString("Prop_Comment_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Communication Timeout (long) ähnelt.
        /// </summary>
        public static string Prop_CommunicationTimeoutLong {
            get {
                return ResourceManager.GetString("Prop_CommunicationTimeoutLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die How long a galaxy should reserve memory for another specific galaxy to be added/removed (in galaxycycles). ähnelt.
        /// </summary>
        public static string Prop_CommunicationTimeoutLong_ToolTip {
            get {
                return ResourceManager.GetString("Prop_CommunicationTimeoutLong_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Communication Timeout (short) ähnelt.
        /// </summary>
        public static string Prop_CommunicationTimeoutShort {
            get {
                return ResourceManager.GetString("Prop_CommunicationTimeoutShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die How long a galaxy should reserve memory for another specific galaxy to be added/removed (in galaxycycles). ähnelt.
        /// </summary>
        public static string Prop_CommunicationTimeoutShort_ToolTip {
            get {
                return ResourceManager.GetString("Prop_CommunicationTimeoutShort_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Connector Q1 ähnelt.
        /// </summary>
        public static string Prop_ConnectorQ1 {
            get {
                return ResourceManager.GetString("Prop_ConnectorQ1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Connector Q2 ähnelt.
        /// </summary>
        public static string Prop_ConnectorQ2 {
            get {
                return ResourceManager.GetString("Prop_ConnectorQ2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Connector Q3 ähnelt.
        /// </summary>
        public static string Prop_ConnectorQ3 {
            get {
                return ResourceManager.GetString("Prop_ConnectorQ3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Connector Q4 ähnelt.
        /// </summary>
        public static string Prop_ConnectorQ4 {
            get {
                return ResourceManager.GetString("Prop_ConnectorQ4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Message ähnelt.
        /// </summary>
        public static string Prop_Description {
            get {
                return ResourceManager.GetString("Prop_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Disable CAN ähnelt.
        /// </summary>
        public static string Prop_DisableCan {
            get {
                return ResourceManager.GetString("Prop_DisableCan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Disables this SGis CAN enable from setting &apos;CAN&apos; flag to true. ähnelt.
        /// </summary>
        public static string Prop_DisableCan_ToolTip {
            get {
                return ResourceManager.GetString("Prop_DisableCan_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Disable Radio ähnelt.
        /// </summary>
        public static string Prop_DisableRadio {
            get {
                return ResourceManager.GetString("Prop_DisableRadio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Disables this SGis WL enable from setting &apos;wlan&apos; flag to true. ähnelt.
        /// </summary>
        public static string Prop_DisableRadio_ToolTip {
            get {
                return ResourceManager.GetString("Prop_DisableRadio_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Display name ähnelt.
        /// </summary>
        public static string Prop_DisplayName {
            get {
                return ResourceManager.GetString("Prop_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The name to display to the user in the settings dialog ähnelt.
        /// </summary>
        public static string Prop_DisplayName_ToolTip {
            get {
                return ResourceManager.GetString("Prop_DisplayName_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allow reset input ähnelt.
        /// </summary>
        public static string Prop_EnableAllowResetInput {
            get {
                return ResourceManager.GetString("Prop_EnableAllowResetInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enable Chip Select ähnelt.
        /// </summary>
        public static string Prop_EnableChipSelect {
            get {
                return ResourceManager.GetString("Prop_EnableChipSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enable Chip Select input to a Serial decoder ähnelt.
        /// </summary>
        public static string Prop_EnableChipSelect_ToolTip {
            get {
                return ResourceManager.GetString("Prop_EnableChipSelect_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enable error Output ähnelt.
        /// </summary>
        public static string Prop_EnableErrorOutput {
            get {
                return ResourceManager.GetString("Prop_EnableErrorOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enables a output signal to be set should an error occur in either the input or feedback signals ähnelt.
        /// </summary>
        public static string Prop_EnableErrorOutput_ToolTip {
            get {
                return ResourceManager.GetString("Prop_EnableErrorOutput_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die External antenna ähnelt.
        /// </summary>
        public static string Prop_EnableExternalAntenna {
            get {
                return ResourceManager.GetString("Prop_EnableExternalAntenna", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Set to have an external antenna attached ähnelt.
        /// </summary>
        public static string Prop_EnableExternalAntenna_ToolTip {
            get {
                return ResourceManager.GetString("Prop_EnableExternalAntenna_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enable feedback error output ähnelt.
        /// </summary>
        public static string Prop_EnableFeedbackErrorOutput {
            get {
                return ResourceManager.GetString("Prop_EnableFeedbackErrorOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enable feedback input ähnelt.
        /// </summary>
        public static string Prop_EnableFeedbackInput {
            get {
                return ResourceManager.GetString("Prop_EnableFeedbackInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enable feeback input signals for this ST900 series input ähnelt.
        /// </summary>
        public static string Prop_EnableFeedbackInput_ToolTip {
            get {
                return ResourceManager.GetString("Prop_EnableFeedbackInput_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enable input ähnelt.
        /// </summary>
        public static string Prop_EnableInput {
            get {
                return ResourceManager.GetString("Prop_EnableInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enables the input signal for this function block ähnelt.
        /// </summary>
        public static string Prop_EnableInput_ToolTip {
            get {
                return ResourceManager.GetString("Prop_EnableInput_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enable lamp input ähnelt.
        /// </summary>
        public static string Prop_EnableLampInput {
            get {
                return ResourceManager.GetString("Prop_EnableLampInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allows the lamp input signal to be inverted ähnelt.
        /// </summary>
        public static string Prop_EnableLampInput_ToolTip {
            get {
                return ResourceManager.GetString("Prop_EnableLampInput_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enable lamp output ähnelt.
        /// </summary>
        public static string Prop_EnableLampOutput {
            get {
                return ResourceManager.GetString("Prop_EnableLampOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enable reset error input ähnelt.
        /// </summary>
        public static string Prop_EnableResetErrorInput {
            get {
                return ResourceManager.GetString("Prop_EnableResetErrorInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enable Reset Error Input ähnelt.
        /// </summary>
        public static string Prop_EnableResetErrorInput_ToolTip {
            get {
                return ResourceManager.GetString("Prop_EnableResetErrorInput_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enable reset input ähnelt.
        /// </summary>
        public static string Prop_EnableResetInput {
            get {
                return ResourceManager.GetString("Prop_EnableResetInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simultaneity ähnelt.
        /// </summary>
        public static string Prop_EnableSimultaneity {
            get {
                return ResourceManager.GetString("Prop_EnableSimultaneity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Set to true turn on simultaneity detection, which requires all inputs to turn either on or off within the specified timelimit with reference to the first input changing. ähnelt.
        /// </summary>
        public static string Prop_EnableSimultaneity_ToolTip {
            get {
                return ResourceManager.GetString("Prop_EnableSimultaneity_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Waiting for zero output ähnelt.
        /// </summary>
        public static string Prop_EnableWaitingForZeroOutput {
            get {
                return ResourceManager.GetString("Prop_EnableWaitingForZeroOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enable this output to set when either of the input signal is not zero ähnelt.
        /// </summary>
        public static string Prop_EnableWaitingForZeroOutput_ToolTip {
            get {
                return ResourceManager.GetString("Prop_EnableWaitingForZeroOutput_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error number ähnelt.
        /// </summary>
        public static string Prop_ErrorNumber {
            get {
                return ResourceManager.GetString("Prop_ErrorNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The error number output when giving a fatal error ähnelt.
        /// </summary>
        public static string Prop_ErrorNumber_ToolTip {
            get {
                return ResourceManager.GetString("Prop_ErrorNumber_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fall time ähnelt.
        /// </summary>
        public static string Prop_FbkFallTime {
            get {
                return ResourceManager.GetString("Prop_FbkFallTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die How long the feedback signal should be present before an error is given. Should be between 1 and 5 seconds ähnelt.
        /// </summary>
        public static string Prop_FbkFallTime_ToolTip {
            get {
                return ResourceManager.GetString("Prop_FbkFallTime_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filter off (ms) ähnelt.
        /// </summary>
        public static string Prop_FilterOff {
            get {
                return ResourceManager.GetString("Prop_FilterOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Must be empty or a value between about 2 and 20, but no integer dividable by 10 should be used ähnelt.
        /// </summary>
        public static string Prop_FilterOff_ToolTip {
            get {
                return ResourceManager.GetString("Prop_FilterOff_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filter on (ms) ähnelt.
        /// </summary>
        public static string Prop_FilterOn {
            get {
                return ResourceManager.GetString("Prop_FilterOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Must be empty or a value between about 2 and 20, but no integer dividable by 10 should be used ähnelt.
        /// </summary>
        public static string Prop_FilterOn_ToolTip {
            get {
                return ResourceManager.GetString("Prop_FilterOn_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enable CAN ähnelt.
        /// </summary>
        public static string Prop_GotCan {
            get {
                return ResourceManager.GetString("Prop_GotCan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enable can connectivity - automatically connects to can node index if set to true ähnelt.
        /// </summary>
        public static string Prop_GotCan_ToolTip {
            get {
                return ResourceManager.GetString("Prop_GotCan_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Half bit duration ähnelt.
        /// </summary>
        public static string Prop_HalfBitDuration {
            get {
                return ResourceManager.GetString("Prop_HalfBitDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A way to change speed from 9600 bit/s if other sync. basic unit galaxy runs at low speed to get better reliability, values can be between 0 and 80. Requires using the same value as the slowest connected. ähnelt.
        /// </summary>
        public static string Prop_HalfBitDuration_ToolTip {
            get {
                return ResourceManager.GetString("Prop_HalfBitDuration_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hardware Type ähnelt.
        /// </summary>
        public static string Prop_HardwareType {
            get {
                return ResourceManager.GetString("Prop_HardwareType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Information about the type of hardware the galaxy is connected to. ähnelt.
        /// </summary>
        public static string Prop_HardwareType_ToolTip {
            get {
                return ResourceManager.GetString("Prop_HardwareType_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Input number ähnelt.
        /// </summary>
        public static string Prop_InputNumber {
            get {
                return ResourceManager.GetString("Prop_InputNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Intercharacter duration ähnelt.
        /// </summary>
        public static string Prop_IntercharacterDuration {
            get {
                return ResourceManager.GetString("Prop_IntercharacterDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Global ähnelt.
        /// </summary>
        public static string Prop_IsGlobal {
            get {
                return ResourceManager.GetString("Prop_IsGlobal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Global variables applies to all safety related galaxy in the system. Not used for legacy Simplifier galaxy. ähnelt.
        /// </summary>
        public static string Prop_IsGlobal_ToolTip {
            get {
                return ResourceManager.GetString("Prop_IsGlobal_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Is short timeout ähnelt.
        /// </summary>
        public static string Prop_IsShortTimeout {
            get {
                return ResourceManager.GetString("Prop_IsShortTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Max pulse length (ms) ähnelt.
        /// </summary>
        public static string Prop_MaxPulseLength {
            get {
                return ResourceManager.GetString("Prop_MaxPulseLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die May only be used with pulse X modes and must be empty or a value between about 110 and 650 ähnelt.
        /// </summary>
        public static string Prop_MaxPulseLength_ToolTip {
            get {
                return ResourceManager.GetString("Prop_MaxPulseLength_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Max time between ähnelt.
        /// </summary>
        public static string Prop_MaxTimeBetween {
            get {
                return ResourceManager.GetString("Prop_MaxTimeBetween", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MemoryName ähnelt.
        /// </summary>
        public static string Prop_MemoryName {
            get {
                return ResourceManager.GetString("Prop_MemoryName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Memory number ähnelt.
        /// </summary>
        public static string Prop_MemoryNumber {
            get {
                return ResourceManager.GetString("Prop_MemoryNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Memory Source ähnelt.
        /// </summary>
        public static string Prop_MemorySourceGuid {
            get {
                return ResourceManager.GetString("Prop_MemorySourceGuid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Message ähnelt.
        /// </summary>
        public static string Prop_Message {
            get {
                return ResourceManager.GetString("Prop_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Min. push time ähnelt.
        /// </summary>
        public static string Prop_MinPushTime {
            get {
                return ResourceManager.GetString("Prop_MinPushTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Min zero time ähnelt.
        /// </summary>
        public static string Prop_MinZeroTime {
            get {
                return ResourceManager.GetString("Prop_MinZeroTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die How very short activations of the input should be ignored (in milliseconds), should be between about 10 and 30 ähnelt.
        /// </summary>
        public static string Prop_MinZeroTime_ToolTip {
            get {
                return ResourceManager.GetString("Prop_MinZeroTime_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Node name ähnelt.
        /// </summary>
        public static string Prop_NodeName {
            get {
                return ResourceManager.GetString("Prop_NodeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The name of the node ähnelt.
        /// </summary>
        public static string Prop_NodeName_ToolTip {
            get {
                return ResourceManager.GetString("Prop_NodeName_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Node number ähnelt.
        /// </summary>
        public static string Prop_NodeNumber {
            get {
                return ResourceManager.GetString("Prop_NodeNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The node number this galaxy could react on, if not zero ähnelt.
        /// </summary>
        public static string Prop_NodeNumber_ToolTip {
            get {
                return ResourceManager.GetString("Prop_NodeNumber_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No repeat of first word time ähnelt.
        /// </summary>
        public static string Prop_NoRepeat {
            get {
                return ResourceManager.GetString("Prop_NoRepeat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Specify a time (millisek.) that must be elapsed (no more first word of these inputs) before a match is recognised. Empty or a value between 500 and 1000 (only less or equal 500 allows Ok back before the galaxy timeout can star ähnelt.
        /// </summary>
        public static string Prop_NoRepeat_ToolTip {
            get {
                return ResourceManager.GetString("Prop_NoRepeat_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Num inputs ähnelt.
        /// </summary>
        public static string Prop_NumInputs {
            get {
                return ResourceManager.GetString("Prop_NumInputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Number of inputs the function has ähnelt.
        /// </summary>
        public static string Prop_NumInputs_ToolTip {
            get {
                return ResourceManager.GetString("Prop_NumInputs_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Num outputs ähnelt.
        /// </summary>
        public static string Prop_NumOutputs {
            get {
                return ResourceManager.GetString("Prop_NumOutputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Number of outputs the function has ähnelt.
        /// </summary>
        public static string Prop_NumOutputs_ToolTip {
            get {
                return ResourceManager.GetString("Prop_NumOutputs_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Num pulses ähnelt.
        /// </summary>
        public static string Prop_NumPulses {
            get {
                return ResourceManager.GetString("Prop_NumPulses", resourceCulture);
            }
        }
        
        public static string Prop_NumResetsInside {
            get {
                return ResourceManager.GetString("Prop_NumResetsInside", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Number of pulses needed to change output state ähnelt.
        /// </summary>
        public static string Prop_NumResetsInside_ToolTip {
            get {
                return ResourceManager.GetString("Prop_NumResetsInside_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Num resets (inside) ähnelt.
        /// </summary>
        public static string Prop_NumResetsOutside {
            get {
                return ResourceManager.GetString("Prop_NumResetsOutside", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Number of times a reset input must be seen to flip state ähnelt.
        /// </summary>
        public static string Prop_NumResetsOutside_ToolTip {
            get {
                return ResourceManager.GetString("Prop_NumResetsOutside_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Operations current ähnelt.
        /// </summary>
        public static string Prop_OperationsCurrent {
            get {
                return ResourceManager.GetString("Prop_OperationsCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The number of times the relays have been switched for the current configuration wearpoints have been reset. ähnelt.
        /// </summary>
        public static string Prop_OperationsCurrent_ToolTip {
            get {
                return ResourceManager.GetString("Prop_OperationsCurrent_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Output number ähnelt.
        /// </summary>
        public static string Prop_OutputNumber {
            get {
                return ResourceManager.GetString("Prop_OutputNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ProjektName ähnelt.
        /// </summary>
        public static string Prop_ProjectName {
            get {
                return ResourceManager.GetString("Prop_ProjectName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The project file name (.ssproj is added) ähnelt.
        /// </summary>
        public static string Prop_ProjectName_ToolTip {
            get {
                return ResourceManager.GetString("Prop_ProjectName_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Radio channel ähnelt.
        /// </summary>
        public static string Prop_RadioChannel {
            get {
                return ResourceManager.GetString("Prop_RadioChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The Simplifier radio transceiverÂs radio channel. Using channel 11 or below may cause the SGis Safety Controller super ät address to be lost if one or more radio networks use channel 12 or above and the SGis Safety Controller are switched off. ähnelt.
        /// </summary>
        public static string Prop_RadioChannel_ToolTip {
            get {
                return ResourceManager.GetString("Prop_RadioChannel_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Require all zero ähnelt.
        /// </summary>
        public static string Prop_RequireAllZero {
            get {
                return ResourceManager.GetString("Prop_RequireAllZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Require all inputs to be zero before allowing reset ähnelt.
        /// </summary>
        public static string Prop_RequireAllZero_ToolTip {
            get {
                return ResourceManager.GetString("Prop_RequireAllZero_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Serial number ähnelt.
        /// </summary>
        public static string Prop_SerialNumber {
            get {
                return ResourceManager.GetString("Prop_SerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The numberplate on the backside of all galaxy ähnelt.
        /// </summary>
        public static string Prop_SerialNumber_ToolTip {
            get {
                return ResourceManager.GetString("Prop_SerialNumber_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simple CAN ID ähnelt.
        /// </summary>
        public static string Prop_SimpleCanId {
            get {
                return ResourceManager.GetString("Prop_SimpleCanId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simultaneity ähnelt.
        /// </summary>
        public static string Prop_Simultaneity {
            get {
                return ResourceManager.GetString("Prop_Simultaneity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Time allowed between the first and last input changing if simultaneity is enabled ähnelt.
        /// </summary>
        public static string Prop_Simultaneity_ToolTip {
            get {
                return ResourceManager.GetString("Prop_Simultaneity_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Source memory ähnelt.
        /// </summary>
        public static string Prop_SourceMemoryGuid {
            get {
                return ResourceManager.GetString("Prop_SourceMemoryGuid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Startup test ähnelt.
        /// </summary>
        public static string Prop_StartupTest {
            get {
                return ResourceManager.GetString("Prop_StartupTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Puts the HW-safety outputs in test mode at startup ähnelt.
        /// </summary>
        public static string Prop_StartupTest_ToolTip {
            get {
                return ResourceManager.GetString("Prop_StartupTest_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Target ähnelt.
        /// </summary>
        public static string Prop_Target {
            get {
                return ResourceManager.GetString("Prop_Target", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die What type of galaxy this configuration is intended for ähnelt.
        /// </summary>
        public static string Prop_Target_ToolTip {
            get {
                return ResourceManager.GetString("Prop_Target_ToolTip", resourceCulture);
            }
        }
        
        public static string Prop_TargetVersionOrGitHash {
            get {
                return ResourceManager.GetString("Prop_TargetVersionOrGitHash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Text ähnelt.
        /// </summary>
        public static string Prop_Text {
            get {
                return ResourceManager.GetString("Prop_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Textsize ähnelt.
        /// </summary>
        public static string Prop_TextSize {
            get {
                return ResourceManager.GetString("Prop_TextSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Time high ähnelt.
        /// </summary>
        public static string Prop_TimeHigh {
            get {
                return ResourceManager.GetString("Prop_TimeHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Specify how long the step in a stepper is on. ähnelt.
        /// </summary>
        public static string Prop_TimeHigh_ToolTip {
            get {
                return ResourceManager.GetString("Prop_TimeHigh_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Time low ähnelt.
        /// </summary>
        public static string Prop_TimeLow {
            get {
                return ResourceManager.GetString("Prop_TimeLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Specify how long the galaxy stop between steps. ähnelt.
        /// </summary>
        public static string Prop_TimeLow_ToolTip {
            get {
                return ResourceManager.GetString("Prop_TimeLow_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Time off (ms) ähnelt.
        /// </summary>
        public static string Prop_TimeOff {
            get {
                return ResourceManager.GetString("Prop_TimeOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The off delay time in milliseconds (somewhat rounded) ähnelt.
        /// </summary>
        public static string Prop_TimeOff_ToolTip {
            get {
                return ResourceManager.GetString("Prop_TimeOff_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Time on (ms) ähnelt.
        /// </summary>
        public static string Prop_TimeOn {
            get {
                return ResourceManager.GetString("Prop_TimeOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The on delay time in milliseconds (somewhat rounded) ähnelt.
        /// </summary>
        public static string Prop_TimeOn_ToolTip {
            get {
                return ResourceManager.GetString("Prop_TimeOn_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die To node (node id/name) ähnelt.
        /// </summary>
        public static string Prop_ToNode {
            get {
                return ResourceManager.GetString("Prop_ToNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die User company ähnelt.
        /// </summary>
        public static string Prop_UserCompany {
            get {
                return ResourceManager.GetString("Prop_UserCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The user&apos;s company name ähnelt.
        /// </summary>
        public static string Prop_UserCompany_ToolTip {
            get {
                return ResourceManager.GetString("Prop_UserCompany_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die User name ähnelt.
        /// </summary>
        public static string Prop_UserName {
            get {
                return ResourceManager.GetString("Prop_UserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The user&apos;s name ähnelt.
        /// </summary>
        public static string Prop_UserName_ToolTip {
            get {
                return ResourceManager.GetString("Prop_UserName_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Use short reaction time ähnelt.
        /// </summary>
        public static string Prop_UseShortReactionTime {
            get {
                return ResourceManager.GetString("Prop_UseShortReactionTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Advanced Input ähnelt.
        /// </summary>
        public static string Type_AdvancedInput {
            get {
                return ResourceManager.GetString("Type_AdvancedInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Advanced Output ähnelt.
        /// </summary>
        public static string Type_AdvancedOutput {
            get {
                return ResourceManager.GetString("Type_AdvancedOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aux Input ähnelt.
        /// </summary>
        public static string Type_AuxInput {
            get {
                return ResourceManager.GetString("Type_AuxInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aux Output ähnelt.
        /// </summary>
        public static string Type_AuxOutput {
            get {
                return ResourceManager.GetString("Type_AuxOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Can Link ok ähnelt.
        /// </summary>
        public static string Type_CanLinkOk {
            get {
                return ResourceManager.GetString("Type_CanLinkOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Comment Block ähnelt.
        /// </summary>
        public static string Type_CommentBlock {
            get {
                return ResourceManager.GetString("Type_CommentBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Const One ähnelt.
        /// </summary>
        public static string Type_ConstOne {
            get {
                return ResourceManager.GetString("Type_ConstOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Const Zero ähnelt.
        /// </summary>
        public static string Type_ConstZero {
            get {
                return ResourceManager.GetString("Type_ConstZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delay ähnelt.
        /// </summary>
        public static string Type_Delay {
            get {
                return ResourceManager.GetString("Type_Delay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delay OFF ähnelt.
        /// </summary>
        public static string Type_DelayOff {
            get {
                return ResourceManager.GetString("Type_DelayOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delay ON ähnelt.
        /// </summary>
        public static string Type_DelayON {
            get {
                return ResourceManager.GetString("Type_DelayON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Disable radio tx ähnelt.
        /// </summary>
        public static string Type_DisableRadioTx {
            get {
                return ResourceManager.GetString("Type_DisableRadioTx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Door Switch ähnelt.
        /// </summary>
        public static string Type_DoorSwitch {
            get {
                return ResourceManager.GetString("Type_DoorSwitch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Stop ähnelt.
        /// </summary>
        public static string Type_EStop {
            get {
                return ResourceManager.GetString("Type_EStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fatal Error Trigger ähnelt.
        /// </summary>
        public static string Type_FatalErrorTrigger {
            get {
                return ResourceManager.GetString("Type_FatalErrorTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inching ähnelt.
        /// </summary>
        public static string Type_Inching {
            get {
                return ResourceManager.GetString("Type_Inching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Internal Input ähnelt.
        /// </summary>
        public static string Type_InternalInput {
            get {
                return ResourceManager.GetString("Type_InternalInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Latch D ähnelt.
        /// </summary>
        public static string Type_LatchD {
            get {
                return ResourceManager.GetString("Type_LatchD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Latch SR ähnelt.
        /// </summary>
        public static string Type_LatchSR {
            get {
                return ResourceManager.GetString("Type_LatchSR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Latch Toggle ähnelt.
        /// </summary>
        public static string Type_LatchToggle {
            get {
                return ResourceManager.GetString("Type_LatchToggle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Light Curtain ähnelt.
        /// </summary>
        public static string Type_LightCurtain {
            get {
                return ResourceManager.GetString("Type_LightCurtain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Link Ok ähnelt.
        /// </summary>
        public static string Type_LinkOk {
            get {
                return ResourceManager.GetString("Type_LinkOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Loop Gateway ähnelt.
        /// </summary>
        public static string Type_LoopGateway {
            get {
                return ResourceManager.GetString("Type_LoopGateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Memory Reference ähnelt.
        /// </summary>
        public static string Type_MemoryReference {
            get {
                return ResourceManager.GetString("Type_MemoryReference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Memory Source ähnelt.
        /// </summary>
        public static string Type_MemorySource {
            get {
                return ResourceManager.GetString("Type_MemorySource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Old HoldX ähnelt.
        /// </summary>
        public static string Type_OldHoldX {
            get {
                return ResourceManager.GetString("Type_OldHoldX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OSSD Output ähnelt.
        /// </summary>
        public static string Type_OSSDOutput {
            get {
                return ResourceManager.GetString("Type_OSSDOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pulse Counter ähnelt.
        /// </summary>
        public static string Type_PulseCounter {
            get {
                return ResourceManager.GetString("Type_PulseCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Push Button ähnelt.
        /// </summary>
        public static string Type_PushButton {
            get {
                return ResourceManager.GetString("Type_PushButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Relay Output ähnelt.
        /// </summary>
        public static string Type_RelayOutput {
            get {
                return ResourceManager.GetString("Type_RelayOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Safety Strip ähnelt.
        /// </summary>
        public static string Type_SafetyStrip {
            get {
                return ResourceManager.GetString("Type_SafetyStrip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schleusse ähnelt.
        /// </summary>
        public static string Type_Schleusse {
            get {
                return ResourceManager.GetString("Type_Schleusse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Selector Switch ähnelt.
        /// </summary>
        public static string Type_SelectorSwitch {
            get {
                return ResourceManager.GetString("Type_SelectorSwitch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sequence Reset ähnelt.
        /// </summary>
        public static string Type_SequenceReset {
            get {
                return ResourceManager.GetString("Type_SequenceReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Serial Decoder ähnelt.
        /// </summary>
        public static string Type_SerialDecoder {
            get {
                return ResourceManager.GetString("Type_SerialDecoder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Serial Encoder ähnelt.
        /// </summary>
        public static string Type_SerialEncoder {
            get {
                return ResourceManager.GetString("Type_SerialEncoder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simple CAN Rx ähnelt.
        /// </summary>
        public static string Type_SimpleCANRx {
            get {
                return ResourceManager.GetString("Type_SimpleCANRx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simple CAN Tx ähnelt.
        /// </summary>
        public static string Type_SimpleCANTx {
            get {
                return ResourceManager.GetString("Type_SimpleCANTx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Single Output ähnelt.
        /// </summary>
        public static string Type_SingleOutput {
            get {
                return ResourceManager.GetString("Type_SingleOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Single Reset ähnelt.
        /// </summary>
        public static string Type_SingleReset {
            get {
                return ResourceManager.GetString("Type_SingleReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Square Wave ähnelt.
        /// </summary>
        public static string Type_SquareWave {
            get {
                return ResourceManager.GetString("Type_SquareWave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Square Wave 1Hz ähnelt.
        /// </summary>
        public static string Type_SquareWave1Hz {
            get {
                return ResourceManager.GetString("Type_SquareWave1Hz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Square Wave 5Hz ähnelt.
        /// </summary>
        public static string Type_SquareWave5Hz {
            get {
                return ResourceManager.GetString("Type_SquareWave5Hz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Square Wave Safe ähnelt.
        /// </summary>
        public static string Type_SquareWaveSafe {
            get {
                return ResourceManager.GetString("Type_SquareWaveSafe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Status Input ähnelt.
        /// </summary>
        public static string Type_StatusInput {
            get {
                return ResourceManager.GetString("Type_StatusInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Status Output ähnelt.
        /// </summary>
        public static string Type_StatusOutput {
            get {
                return ResourceManager.GetString("Type_StatusOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sync Inputs ähnelt.
        /// </summary>
        public static string Type_SyncInputs {
            get {
                return ResourceManager.GetString("Type_SyncInputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Two Hand Device ähnelt.
        /// </summary>
        public static string Type_TwoHandDevice {
            get {
                return ResourceManager.GetString("Type_TwoHandDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unsafe and Safe ähnelt.
        /// </summary>
        public static string Type_UnsafeAndSafe {
            get {
                return ResourceManager.GetString("Type_UnsafeAndSafe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Xpulse Output ähnelt.
        /// </summary>
        public static string Type_XpulseOutput {
            get {
                return ResourceManager.GetString("Type_XpulseOutput", resourceCulture);
            }
        }
    }
}
