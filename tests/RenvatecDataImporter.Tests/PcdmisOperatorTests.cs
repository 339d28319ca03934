/*
 * Imports a tagged PCDMIS sample, then asks getTransactionList for one transaction at cell CMM-1
 * for the part's theoretical id, and expects the operator from the PCDMIS file as that
 * transaction's Operator.
 */
using System.Collections.Generic;
using DataServerDataContracts;
using MeasuredPartsDomain;
using Xunit;

namespace RenvatecDataImporter.Tests
{
    public class PcdmisOperatorTests
    {
        private readonly MeasuredPartsBusinessLogic measured = new MeasuredPartsBusinessLogic("Oracle");

        [Fact]
        public void ThePcdmisOperatorIsTheTransactionsOperator()
        {
            MEASURED_PARTS part = measured.getMeasuredPart(ImportPath.AddData(ImportPath.Sample("pcdmis.xml", ImportPath.NewTag())));

            var criteria = new TransactionCriteria { Cell = "CMM-1", NumberOfTransactions = 1, PartIds = new List<long> { part.THEORETICAL_PARTS_ID.Value } };

            Assert.Equal("Miller", Assert.Single(measured.getTransactionList(criteria)).Operator);
        }
    }
}
