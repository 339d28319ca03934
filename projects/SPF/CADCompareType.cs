/*
 * Enum with two values: match on name or path, or on both.
 */
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Model;
using SPF.Client.Schema.Converter;
using SPF.Client.Schema;
using SPF.Client.Schema.Collection;
using SPF.Client.Administration;

enum CADCompareType
{
    NameOrPath,
    NameAndPath
}
