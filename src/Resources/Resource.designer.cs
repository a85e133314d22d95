// Generated from the app's resources with the values aapt gives them.
namespace DorviRa
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int adView1 = 0x7F040005;
            public const int button1 = 0x7F040003;
            public const int button2 = 0x7F040000;
            public const int spinner1 = 0x7F040001;
            public const int spinner2 = 0x7F040002;
            public const int webView1 = 0x7F040004;
        }

        public partial class Layout
        {
            public const int Main = 0x7F030000;
        }
    }
}
