/*
 * Reads measured-part records through the inherited context to list transactions, find the latest
 * or neighbouring transaction, check that parts, binaries and binary types exist, fetch stored
 * binaries, and list frames for video data. Every public method wraps its work between
 * logger.LogEnter and logger.LogExit, and any exception is rethrown after logging exit.
 * Transaction results are TransactionInfo objects built from a MEASURED_PARTS row. Their Operator
 * is the value of that part's "OPERATOR" attribute, read either by a second query or from the
 * row's attribute collection. Binary lookups join MEASURED_BINARIEs to MEASURED_PARTS on the part
 * ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using DataServerCommon;
using DataServerCommon.DataContracts;
using DataServerDataContracts;
using DataServerResources.Properties;

namespace MeasuredPartsDomain
{
    public partial class MeasuredPartsRepository : MeasuredPartsRepositoryCore
    {
        /// <summary>
        /// Only hands the context to the base class, which keeps it for the queries below.
        /// </summary>
        public MeasuredPartsRepository(IMeasuredPartsContext contextVal)
            : base(contextVal)
        {
        }

        /// <summary>
        /// Returns transactions newest first whose timestamps, cut to whole seconds, fall between
        /// StartDate and EndDate inclusive. The part IDs and cell may narrow the set, and the list
        /// stops growing once NumberOfTransactions entries are collected. The date range and the
        /// cap are applied in memory after the query runs.
        /// </summary>
        public List<TransactionInfo> getTransactionList(TransactionCriteria transactionParams)
        {
            logger.LogEnter(String.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                MethodBase.GetCurrentMethod().Name));

            try
            {
                // When transactionParams is null, the first filter matches no row. A null PartIds
                // means any part; otherwise a part with no THEORETICAL_PARTS_ID is left out. A
                // null Cell means any location. Distinct drops repeated (ID, serial, time,
                // location) rows, and ToList loads everything before the per-item attribute
                // queries below.
                var items = context.MEASURED_PARTS
                    .Where(measuredParts => transactionParams != null
                                            && (transactionParams.PartIds == null
                                                || (measuredParts.THEORETICAL_PARTS_ID.HasValue
                                                    && transactionParams.PartIds.Contains(measuredParts.THEORETICAL_PARTS_ID.Value))))
                    .Where(measuredParts => measuredParts.LOCATION == transactionParams.Cell || transactionParams.Cell == null)
                    .Select(measuredParts => new
                    {
                        measuredParts.ID,
                        measuredParts.SERIAL_NUMBER,
                        measuredParts.DATE_TIME,
                        measuredParts.LOCATION
                    })
                    .Distinct()
                    .OrderByDescending(o => o.DATE_TIME).ToList();

                var transactions = new List<TransactionInfo>();
                // Counts only the entries that pass the date check, so it can be compared against
                // the cap.
                int count = 0;

                foreach (var item in items)
                {
                    // Subtracting Ticks % TicksPerSecond drops the sub-second part of each time.
                    // For example, a part at 12:00:05.700 becomes 12:00:05. If EndDate is
                    // 12:00:05.200, it also becomes 12:00:05, so that part is still included even
                    // though its exact time is later than EndDate.
                    if (item.DATE_TIME.AddTicks(-(item.DATE_TIME.Ticks % TimeSpan.TicksPerSecond)) >=
                        transactionParams.StartDate.AddTicks(-(transactionParams.StartDate.Ticks % TimeSpan.TicksPerSecond)) &&
                        item.DATE_TIME.AddTicks(-(item.DATE_TIME.Ticks % TimeSpan.TicksPerSecond)) <=
                        transactionParams.EndDate.AddTicks(-(transactionParams.EndDate.Ticks % TimeSpan.TicksPerSecond)))
                    {
                        TransactionInfo transactionInfo = new TransactionInfo
                        {
                            ID = item.ID,
                            DateTime = item.DATE_TIME,
                            SerialNumber = item.SERIAL_NUMBER,
                            Cell = item.LOCATION
                        };

                        // One extra query runs per included item, and it takes the first OPERATOR
                        // attribute when a part has several.
                        var operatorAttribute = context.MEASURED_PART_ATTRIBUTES
                            .Where(measuredPartAttributes =>
                                measuredPartAttributes.MEASURED_PARTS_ID == transactionInfo.ID &&
                                measuredPartAttributes.PART_ATTRIBUTE_NAME == "OPERATOR"
                            )
                            .Select(measuredPartAttributes => new
                            {
                                measuredPartAttributes.VALUE
                            })
                            .FirstOrDefault();
                        // Operator keeps its default when the part has no OPERATOR attribute.
                        if (operatorAttribute != null)
                        {
                            transactionInfo.Operator = operatorAttribute.VALUE;
                        }

                        transactions.Add(transactionInfo);
                        count++;

                        // Because the check follows the add, a NumberOfTransactions of 0 or less
                        // still returns one entry. With 0, count becomes 1 after the first add, 1
                        // >= 0 holds, and the list of one is returned.
                        if (count >= transactionParams.NumberOfTransactions)
                        {
                            return transactions;
                        }
                    }
                }

                // Reached when fewer items pass the date check than the cap allows, including when
                // none pass and the list is empty.
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                return transactions;
            }
            catch (Exception)
            {
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                throw;
            }
        }

        /// <summary>
        /// Returns the newest measured part at the given cell, or at any cell when cell is null,
        /// with its operator filled in. Returns null when no part matches.
        /// </summary>
        public TransactionInfo getLastTransactionForCell(string cell)
        {
            logger.LogEnter(String.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                MethodBase.GetCurrentMethod().Name));

            try
            {
                // Ordering by DATE_TIME descending and then taking FirstOrDefault gives the single
                // newest row. When two rows share the newest time, the query does not fix which
                // one is returned.
                var items = context.MEASURED_PARTS
                    .Where(measuredParts =>
                        measuredParts.LOCATION == cell || cell == null)
                    .Select(measuredParts => new
                    {
                        measuredParts.ID,
                        measuredParts.SERIAL_NUMBER,
                        measuredParts.DATE_TIME,
                        measuredParts.LOCATION
                    })
                    .OrderByDescending(o => o.DATE_TIME).FirstOrDefault();

                if (items != null)
                {
                    TransactionInfo lastPart = new TransactionInfo
                    {
                        ID = items.ID,
                        DateTime = items.DATE_TIME,
                        SerialNumber = items.SERIAL_NUMBER,
                        Cell = items.LOCATION
                    };

                    // A second query looks up the OPERATOR attribute by the chosen part's ID.
                    var operatorAttribute = context.MEASURED_PART_ATTRIBUTES
                        .Where(measuredPartAttributes =>
                            measuredPartAttributes.MEASURED_PARTS_ID == lastPart.ID &&
                            measuredPartAttributes.PART_ATTRIBUTE_NAME == "OPERATOR"
                        )
                        .Select(measuredPartAttributes => new
                        {
                            measuredPartAttributes.VALUE
                        })
                        .FirstOrDefault();
                    if (operatorAttribute != null)
                    {
                        lastPart.Operator = operatorAttribute.VALUE;
                    }


                    logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                        MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                        MethodBase.GetCurrentMethod().Name));
                    return lastPart;
                }

                // Reached when the table is empty or no part has the requested location.
                return null;
            }
            catch (Exception)
            {
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                throw;
            }
        }

        /// <summary>
        /// Builds one RENVATECTransaction for a measured part from its measurement rows and attribute
        /// strings. Dimensions are keyed by name, and features are keyed by name in row order.
        /// </summary>
        private RENVATECTransaction convertToRenvatecTransaction(
            long id, List<DBMeasurement> measurements, List<string> partAttributes)
        {
            // Builds the RENVATEC graph in two passes. The first pass creates the dimensions and
            // features, and the second links their names to each other, so that every lookup in
            // the second pass finds an entry the first pass already made.
            logger.LogEnter(String.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                MethodBase.GetCurrentMethod().Name));
            try
            {
                // A null list and an empty list both throw a plain Exception with the same
                // message, which the catch below rethrows.
                if (measurements == null)
                    throw new Exception("No measurements found.");

                if (measurements.Count == 0)
                    throw new Exception("No measurements found.");

                // The part name, serial number, status, theoretical part ID and time all come from
                // getPartInfo for the same id, not from the measurement rows.
                DBPartInfo dbPartInfo = getPartInfo(id);

                RENVATECTransaction renvatecTransaction = new RENVATECTransaction
                {
                    ID = id,
                    PartName = dbPartInfo.NAME,
                    SerialNumber = dbPartInfo.SERIAL_NUMBER,
                    Status = dbPartInfo.STATUS,
                    TheoreticalPartID = dbPartInfo.THEORETICAL_PARTS_ID,
                    MeasurementTime = dbPartInfo.DATE_TIME
                };

                setMeauredAttributes(renvatecTransaction, partAttributes);

                // Starts as null, so a first row whose FEATURE_NAME is also null creates no
                // feature.
                string currentFeatureName = null;
                // A new feature is created only when the feature name differs from the previous
                // row's name. For rows with features A, A, B, the features A and B are created.
                // The rows must therefore be grouped by feature name, so that each name is reached
                // once.
                foreach (DBMeasurement dbMeasurement in measurements)
                {
                    if (dbMeasurement.DIMENSION_NAME != null)
                    {
                        RENVATECDimension dim = new RENVATECDimension
                        {
                            ID = dbMeasurement.DIMENSION_ID,
                            Name = dbMeasurement.DIMENSION_NAME,
                            Type = dbMeasurement.DIMENSION_TYPE,
                            Nominal = dbMeasurement.NOMINAL_VALUE,
                            Measured = dbMeasurement.MEASURED_VALUE,
                            Deviation = dbMeasurement.DEVIATION,
                            UpperTolerance = dbMeasurement.UPPER_TOLERANCE,
                            LowerTolerance = dbMeasurement.LOWER_TOLERANCE,
                            Bonus = dbMeasurement.BONUS
                        };
                        // Dimensions are keyed by name, so when several rows share a dimension
                        // name, the values from the first row are kept.
                        if (!renvatecTransaction.Dimensions.ContainsKey(dim.Name))
                            renvatecTransaction.Dimensions.Add(dim.Name, dim);
                    }

                    if (dbMeasurement.FEATURE_NAME != currentFeatureName)
                    {
                        currentFeatureName = dbMeasurement.FEATURE_NAME;
                        RENVATECFeature renvatecFeature = new RENVATECFeature
                        {
                            Name = dbMeasurement.FEATURE_NAME,
                            GlobalId = dbMeasurement.GLOBAL_ID,
                            ID = dbMeasurement.FEATURE_ID,
                            Type = dbMeasurement.FEATURE_TYPE,
                            SubType = dbMeasurement.FEATURE_SUBTYPE
                        };
                        renvatecTransaction.Features.Add(renvatecFeature.Name, renvatecFeature);
                    }
                }

                // For every row that has a dimension, the dimension name is added to that row's
                // feature and the feature name is added to the dimension. This cross-links the two
                // maps, so a dimension measured under features A and B lists both.
                foreach (DBMeasurement dbMeasurement in measurements)
                {
                    string featureName = dbMeasurement.FEATURE_NAME;
                    string dimensionName = dbMeasurement.DIMENSION_NAME;
                    if (dimensionName != null)
                    {
                        renvatecTransaction.Features[featureName].DimensionNames.Add(dimensionName);
                        renvatecTransaction.Dimensions[dimensionName].FeatureNames.Add(featureName);
                    }
                }

                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                return renvatecTransaction;
            }
            catch (Exception)
            {
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                throw;
            }
        }

        /// <summary>
        /// Counts the measured parts whose THEORETICAL_PARTS_ID equals id. Rows with a null
        /// THEORETICAL_PARTS_ID never match.
        /// </summary>
        public int numReferencingParts(long id)
        {
            logger.LogEnter(String.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                MethodBase.GetCurrentMethod().Name));

            try
            {
                int count = context.MEASURED_PARTS.Count(v => v.THEORETICAL_PARTS_ID == id);
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                return count;
            }
            catch (Exception)
            {
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                throw;
            }
        }

        /// <summary>
        /// Returns the newest transaction, limited to transactionParams.Cell when both the argument
        /// and its Cell are non-null. Returns null when no row matches. Unlike
        /// getLastTransactionForCell, it reads the operator from the attribute collection projected
        /// with the row instead of running a separate query.
        /// </summary>
        public TransactionInfo getLastTransaction(TransactionInfo transactionParams)
        {
            logger.LogEnter(String.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                MethodBase.GetCurrentMethod().Name));

            try
            {
                var items = context.MEASURED_PARTS
                    .Select(measuredParts => new
                    {
                        measuredParts.ID,
                        measuredParts.SERIAL_NUMBER,
                        measuredParts.DATE_TIME,
                        measuredParts.MEASURED_PART_ATTRIBUTES,
                        measuredParts.LOCATION
                    });
                // The location filter is added to the query only when a cell is given. It is
                // composed before ordering, so it still runs as part of the database query.
                if (transactionParams != null && transactionParams.Cell != null)
                    items = items.Where(a => a.LOCATION == transactionParams.Cell);
                // The newest row is chosen after filtering. When rows share the newest time, the
                // query does not fix which one is returned.
                var item = items.OrderByDescending(o => o.DATE_TIME).FirstOrDefault();
                if (item == null)
                {
                    logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                        MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                        MethodBase.GetCurrentMethod().Name));
                    return null;
                }

                var lastPart = new TransactionInfo
                {
                    ID = item.ID,
                    DateTime = item.DATE_TIME,
                    SerialNumber = item.SERIAL_NUMBER,
                    Cell = item.LOCATION
                };

                // This search runs in memory over the attribute collection that was loaded with
                // the chosen row.
                var operatorAttribute = item.MEASURED_PART_ATTRIBUTES
                    .FirstOrDefault(a => a.PART_ATTRIBUTE_NAME == "OPERATOR");
                if (operatorAttribute != null)
                {
                    lastPart.Operator = operatorAttribute.VALUE;
                }

                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                return lastPart;
            }
            catch (Exception)
            {
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                throw;
            }
        }

        /// <summary>
        /// Finds the transaction nearest in time to info, strictly before it when isPrior is true
        /// and strictly after it otherwise, within info.Cell or any cell when that is null. Given
        /// times 10:00, 10:05, 10:05 and 10:10 and an info time of 10:05, the prior result is 10:00
        /// and the next result is 10:10, because rows at the same time are skipped.
        /// </summary>
        public TransactionInfo getTransactionAdjacent(TransactionInfo info, bool isPrior)
        {
            logger.LogEnter(String.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                MethodBase.GetCurrentMethod().Name));
            try
            {
                // The operator attribute is resolved inside the projection, so one query returns
                // both the row and its OPERATOR value.
                var infos = context.MEASURED_PARTS
                    .Where(measuredParts => measuredParts.LOCATION == info.Cell || info.Cell == null)
                    .Select(measuredParts => new
                    {
                        measuredParts.ID,
                        measuredParts.SERIAL_NUMBER,
                        measuredParts.DATE_TIME,
                        operatorAttribute = measuredParts.MEASURED_PART_ATTRIBUTES.FirstOrDefault(a => a.PART_ATTRIBUTE_NAME == "OPERATOR")
                    });
                // Descending order for the prior case and ascending order for the next case each
                // put the closest row first for FirstOrDefault.
                if (isPrior)
                    infos = infos.Where(a => a.DATE_TIME < info.DateTime)
                    .OrderByDescending(a => a.DATE_TIME);
                else
                    infos = infos.Where(a => a.DATE_TIME > info.DateTime)
                    .OrderBy(a => a.DATE_TIME);
                var resultInfo = infos.FirstOrDefault();

                if (resultInfo == null)
                {
                    logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                        MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                        MethodBase.GetCurrentMethod().Name));
                    return null;
                }
                else
                {
                    logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                        MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                        MethodBase.GetCurrentMethod().Name));
                    // Cell is copied from info rather than from the row, so when info.Cell is null
                    // the result's Cell is also null.
                    return new TransactionInfo
                    {
                        ID = resultInfo.ID,
                        DateTime = resultInfo.DATE_TIME,
                        SerialNumber = resultInfo.SERIAL_NUMBER,
                        Cell = info.Cell,
                        Operator = resultInfo.operatorAttribute != null ? resultInfo.operatorAttribute.VALUE : null
                    };
                }
            }
            catch (Exception)
            {
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                throw;
            }
        }

        /// <summary>
        /// Returns true when a part with this serial number has a DATE_TIME matching dateTime from
        /// year to second. Sub-second digits and DateTimeKind are ignored, so 08:30:15.900 matches
        /// 08:30:15.100.
        /// </summary>
        public bool transactionExists(DateTime dateTime, string serialNumber)
        {
            logger.LogEnter(String.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                MethodBase.GetCurrentMethod().Name));
            try
            {
                // Only ID and DATE_TIME are fetched. The foreach enumerates the query and compares
                // the times in memory, stopping at the first match.
                var infos = context.MEASURED_PARTS
                    .Where(measuredParts => measuredParts.SERIAL_NUMBER == serialNumber)
                    .Select(measuredParts => new
                    {
                        measuredParts.ID,
                        measuredParts.DATE_TIME
                    })
                    .Distinct();
                foreach (var info in infos)
                {
                    if (info.DATE_TIME.Year == dateTime.Year &&
                        info.DATE_TIME.Month == dateTime.Month &&
                        info.DATE_TIME.Day == dateTime.Day &&
                        info.DATE_TIME.Hour == dateTime.Hour &&
                        info.DATE_TIME.Minute == dateTime.Minute &&
                        info.DATE_TIME.Second == dateTime.Second
                        )
                    {
                        logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                            MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                            MethodBase.GetCurrentMethod().Name));
                        return true;
                    }
                }
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                return false;
            }
            catch (Exception)
            {
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                throw;
            }

        }

        /// <summary>
        /// Loads the first part row with this ID, and returns false only when there is none.
        /// </summary>
        public bool measuredPartExists(long id)
        {
            logger.LogEnter(String.Format(LogStrings.DataServerAPIBaseFormat,
              MethodBase.GetCurrentMethod().ReflectedType?.FullName,
              MethodBase.GetCurrentMethod().Name));

            try
            {
                MEASURED_PARTS measurePart = context.MEASURED_PARTS.FirstOrDefault(v => v.ID == id);
                if (measurePart == null)
                {
                    logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                        MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                        MethodBase.GetCurrentMethod().Name));
                    return false;
                }
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                return true;
            }
            catch (Exception)
            {
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                throw;
            }
        }

        /// <summary>
        /// Returns true when the part with this ID has a binary with this exact name.
        /// </summary>
        public bool measuredBinaryExists(long id, string binaryName)
        {
            logger.LogEnter(String.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                MethodBase.GetCurrentMethod().Name));

            try
            {
                var measurePart = context.MEASURED_BINARIEs
                    .FirstOrDefault(v =>
                        (v.MEASURED_PARTS_ID == id) && (v.NAME == binaryName));

                if (measurePart == null)
                {
                    logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                        MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                        MethodBase.GetCurrentMethod().Name));
                    return false;
                }
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                return true;
            }
            catch (Exception)
            {
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                throw;
            }

        }

        /// <summary>
        /// Returns the image bytes of the named binary for the given measured part and writes its
        /// type into binaryType. When no binary matches, it throws DataServerException with status
        /// NotFound, and binaryType is left unchanged.
        /// </summary>
        public byte[] getMeasuredBinary(long measuredPartsID, string binaryName, ref string binaryType)
        {
            logger.LogEnter(String.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                MethodBase.GetCurrentMethod().Name));

            try
            {
                // SingleOrDefault throws InvalidOperationException when the part has more than one
                // binary with this name, and the catch rethrows it.
                var dataType = context.MEASURED_BINARIEs.Join(context.MEASURED_PARTS,
                    measuredBinary => measuredBinary.MEASURED_PARTS_ID,
                    measuredPart => measuredPart.ID,
                        (measuredBinary, measuredPart) => new
                        {
                            measuredBinary,
                            measuredPart
                        }
                        )
                        .Where(joined => (
                            joined.measuredPart.ID == measuredPartsID) && (
                                joined.measuredBinary.NAME == binaryName
                            )
                        )
                        .Select(joined => new
                        {
                            joined.measuredBinary.BINARY_IMAGE,
                            joined.measuredBinary.BINARY_TYPE
                        })
                        .SingleOrDefault();

                if (dataType != null)
                {
                    binaryType = dataType.BINARY_TYPE;
                    return dataType.BINARY_IMAGE;
                }
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                // This throw is inside the try, so it passes through the catch below, which
                // rethrows it unchanged.
                throw new DataServerException(Resources.DataServerMeasuredBinaryNotFound, DataServerFaultStatus.NotFound);
            }
            catch (Exception)
            {
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                throw;
            }
        }

        /// <summary>
        /// Returns true when any binary of the given type belongs to a measured part whose
        /// MASTER_THEO_PARTS_ID equals theoreticalPartsID. It filters on MASTER_THEO_PARTS_ID, not
        /// THEORETICAL_PARTS_ID.
        /// </summary>
        public bool binaryDataTypeExists(long theoreticalPartsID, string binaryType)
        {
            logger.LogEnter(String.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                MethodBase.GetCurrentMethod().Name));

            try
            {
                var dataType = context.MEASURED_BINARIEs.Join(context.MEASURED_PARTS,
                    measuredBinary => measuredBinary.MEASURED_PARTS_ID,
                    measuredPart => measuredPart.ID,
                        (measuredBinary, measuredPart) => new
                        {
                            measuredBinary,
                            measuredPart
                        }
                        )
                        .Where(joined => (joined.measuredPart.MASTER_THEO_PARTS_ID == theoreticalPartsID) && (joined.measuredBinary.BINARY_TYPE == binaryType))
                        .Select(joined => new
                        {
                            joined.measuredBinary.NAME
                        })
                        .FirstOrDefault();

                if (dataType != null)
                {
                    logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                        MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                        MethodBase.GetCurrentMethod().Name));
                    return true;
                }
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                return false;
            }
            catch (Exception)
            {
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                throw;
            }
        }

        /// <summary>
        /// Returns the image of the binary row with this ID, or throws DataServerException with
        /// status NotFound when no such row exists.
        /// </summary>
        public byte[] getMeasuredBinaryByID(long measuredBinaryID)
        {
            logger.LogEnter(String.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                MethodBase.GetCurrentMethod().Name));

            try
            {
                var measuredBinary = context.MEASURED_BINARIEs.Where(binary => binary.ID == measuredBinaryID)
                    .Select(binary => new
                    {
                        binary.BINARY_IMAGE
                    }
                    ).FirstOrDefault();

                if (measuredBinary != null)
                {
                    logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                        MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                        MethodBase.GetCurrentMethod().Name));
                    return measuredBinary.BINARY_IMAGE;
                }
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                throw new DataServerException(Resources.DataServerMeasuredBinaryNotFound, DataServerFaultStatus.NotFound);
            }
            catch (Exception)
            {
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                throw;
            }
        }

        /// <summary>
        /// Lists the frames (binary ID and name) of video binaries for measured parts whose
        /// MASTER_THEO_PARTS_ID matches. The list can be narrowed by an optional date range and
        /// capped to the most recent parts by NumberOfTransactions.
        /// </summary>
        public VodMetaData getVodMetaData(VodCriteria vodCriteria, long theoreticalPartsID)
        {
            logger.LogEnter(String.Format(LogStrings.DataServerAPIBaseFormat,
                MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                MethodBase.GetCurrentMethod().Name));

            try
            {
                string binaryTypeToRetrieve;
                // UseCompressedData selects which of the two binary type tags is matched, so one
                // call never mixes the two types.
                if (vodCriteria.UseCompressedData)
                    binaryTypeToRetrieve = "ZIP-VOD";
                else
                    binaryTypeToRetrieve = "JSON-VOD";
                // A null StartDate or EndDate leaves that side of the range open, and both bounds
                // are inclusive. Rows are ordered by part ID descending, so the cap below keeps
                // the highest part IDs.
                var measuredPartJsons = context.MEASURED_BINARIEs.Join(context.MEASURED_PARTS,
                    measuredBinary => measuredBinary.MEASURED_PARTS_ID,
                    measuredPart => measuredPart.ID,
                        (measuredBinary, measuredPart) => new
                        {
                            measuredBinary,
                            measuredPart
                        }
                        )
                        .Where(joined =>
                            joined.measuredPart.MASTER_THEO_PARTS_ID == theoreticalPartsID &&
                            (joined.measuredPart.DATE_TIME >= vodCriteria.StartDate || vodCriteria.StartDate == null) &&
                            (joined.measuredPart.DATE_TIME <= vodCriteria.EndDate || vodCriteria.EndDate == null) &&
                            joined.measuredBinary.BINARY_TYPE == binaryTypeToRetrieve
                        )
                        .OrderByDescending(joined => joined.measuredPart.ID)
                        .Select(joined => new
                        {
                            joined.measuredBinary.ID,
                            joined.measuredBinary.NAME
                        });
                // Take counts binary rows, not parts. With a cap of 3 and one binary for each of
                // parts 10 to 15, the binaries of parts 15, 14 and 13 are kept.
                if (vodCriteria.NumberOfTransactions.HasValue)
                {
                    measuredPartJsons = measuredPartJsons.Take(vodCriteria.NumberOfTransactions.Value);
                }
                // Applied after Take, this reorders only the kept rows, by binary ID ascending. In
                // the example above, the frames come out for parts 13, 14, 15 when binary IDs
                // increase with part IDs.
                measuredPartJsons = measuredPartJsons.OrderBy(i => i.ID);

                VodMetaData result = new VodMetaData();
                // Enumerating here runs the composed query, and each frame is added in ascending
                // binary ID order.
                foreach (var item in measuredPartJsons)
                {
                    result.frames.Add(new VodFrame(item.ID, item.NAME));
                }

                return result;
            }
            catch (Exception)
            {
                logger.LogExit(String.Format(LogStrings.DataServerAPIBaseFormat,
                    MethodBase.GetCurrentMethod().ReflectedType?.FullName,
                    MethodBase.GetCurrentMethod().Name));
                throw;
            }
        }
    }
}
