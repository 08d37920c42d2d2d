#pragma warning disable 1591

namespace NordeZa.Droid {
  /// <summary>
  ///  This should be an internal API that Xamarin Android uses to reference resources at runtime.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.0.99")]
  public partial class Resource {
    
    static Resource() {
      global::Android.Runtime.ResourceIdManager.UpdateIdValues();
    }
  }
}
#pragma warning restore 1591
