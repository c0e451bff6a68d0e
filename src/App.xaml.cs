namespace Beton {
    public partial class App : System.Windows.Application {
    }
}
