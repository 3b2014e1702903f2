namespace lanteren.com
{
    public partial class Resource
    {
        public partial class Id { public const int buttonHome = 0x7f040000; public const int webView1 = 0x7f040001; }
        public partial class Layout { public const int activity_main = 0x7f030000; }
    }
}
