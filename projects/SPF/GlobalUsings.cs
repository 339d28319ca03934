// Joins the component's own classes that live in namespaces their callers do not import
// (SPFMMSAdapter, RENVATEC, RENVATECFramework, SPF.SPFAdapters.RENVATEC) to every file of the SPF assembly.
global using SPFMMSAdapter;
global using RENVATEC;
global using RENVATECFramework;
global using SPF.SPFAdapters.RENVATEC;
global using BELVATEC.Utilities;
