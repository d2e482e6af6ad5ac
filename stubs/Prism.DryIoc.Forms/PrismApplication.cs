// Stand-in for Prism.DryIoc.PrismApplication, the XAML root of App.xaml. The real one uses DryIoc;
// this one inherits the Unity-based container set-up of the Prism.Forms stand-in.
namespace Prism.DryIoc
{
    public abstract class PrismApplication : PrismApplicationBase
    {
        protected PrismApplication() : this(null) { }

        protected PrismApplication(IPlatformInitializer platformInitializer) : base(platformInitializer) { }
    }
}
