namespace DPPStrings { }
namespace CoreviewConverter { }
namespace Net.DalbeTor.Datapage.Resources.Lib { }
namespace Net.DalbeTor.SOLLETIX.Common { }
namespace Net.DalbeTor.SOLLETIX.Datapage.DataModel { }
namespace Net.DalbeTor.SOLLETIX.Datapage.CadModel { }
