// "DBHandler" and "Net.DalbeTor.SOLLETIX.Datapage.DBHandler" name one namespace in these files:
// the types live in the long one and every file of the assembly sees them.
global using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;

namespace DBHandler { }
