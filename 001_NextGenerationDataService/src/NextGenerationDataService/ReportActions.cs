/*
 * Keeps a report of sensor and gateway commissioning actions as protobuf messages, filled either
 * by decoding serialized bytes or by adding actions one at a time, and can serialize them back.
 * Both action lists are shared state: the Add methods and ClearEntriesOlderThan change them, and
 * every view reads them. The views include sensor actions grouped by functional location and asset
 * with relays left out, relay and gateway actions in time order, and entries bucketed by local
 * calendar day. A battery level of 255 stands for no reading. Helpers count entries, find the
 * oldest one and remove entries at or before a given date for retention.
 */
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NextGenerationDataService
{
    using SensorAction = ReportActionsData.Types.SensorAction;
    using GatewayAction = ReportActionsData.Types.GatewayAction;
    using BatteryAvailable = ReportActionsData.Types.BatteryAvailable;

    public class ReportActions
    {
        /// <summary>
        /// Sentinel for "no battery reading". CreateSensorAction sets HasBatteryLevel to No when it
        /// receives this value, and the byte constructor puts it back on decoded actions.
        /// </summary>
        const byte NO_BATTERY_LEVEL = 255;
        /// <summary>
        /// Both lists keep insertion order. The views return sorted copies and never reorder these
        /// lists.
        /// </summary>
        List<SensorAction> _allSensorActions { get; } = new List<SensorAction>();
        List<GatewayAction> _allGatewayActions { get; } = new List<GatewayAction>();

        public ReportActions() { }

        /// <summary>
        /// Decodes a ReportActionsData message, such as one produced by ReportActionsDataAsBytes,
        /// and copies its sensor and gateway actions into the lists.
        /// </summary>
        public ReportActions(byte[] iInputBytes)
        {
            CodedInputStream input = new CodedInputStream(iInputBytes);
            ReportActionsData actionData = new ReportActionsData();
            actionData.MergeFrom(input);
            _allSensorActions.AddRange(actionData.AllSensorActions);
            _allSensorActions.ForEach(new Action<SensorAction>((action) =>
            {
                // A decoded action marked as having no battery with a level of 0 has its level
                // reset to 255, so it matches actions built by CreateSensorAction.
                if (action.HasBatteryLevel == BatteryAvailable.No && action.BatteryLevelPercent == 0)
                    action.BatteryLevelPercent = NO_BATTERY_LEVEL;
            }));
            _allGatewayActions.AddRange(actionData.AllGatewayActions);
        }

        public List<ReportSensorGroup> SensorGroups
        {
            get
            {
                // Tuple keys compare by value, so actions with the same (FunctionalLocationID,
                // AssetID) pair share one group. Sensors whose location or asset was not found
                // carry ID 0 and group on that.
                Dictionary<Tuple<int, int>, ReportSensorGroup> dict = new Dictionary<Tuple<int, int>, ReportSensorGroup>();
                _allSensorActions.ForEach(new Action<SensorAction>((action) =>
                {
                    // Relay actions are left out of the groups and are exposed through
                    // RelayActions instead.
                    if (action.Type == ReportActionsData.Types.NodeType.RelayNode)
                        return;
                    Tuple<int, int> t = new Tuple<int, int>(action.FunctionalLocationID, action.AssetID);
                    ReportSensorGroup group;
                    if (!dict.TryGetValue(t, out group))
                    {
                        group = new ReportSensorGroup();
                        dict.Add(t, group);
                    }
                    group.SensorActions.Add(action);
                }));
                foreach (ReportSensorGroup group in dict.Values)
                {
                    group.SensorActions = group.SensorActions.OrderBy((SensorAction x) => x.Time).ToList();
                    // Each group holds at least one action, so Last cannot fail. The header names
                    // come from the newest action by time, so a renamed asset or gateway shows its
                    // latest name.
                    SensorAction lastAction = group.SensorActions.Last();
                    group.AssetName = lastAction.AssetName;
                    group.FunctionalLocationName = lastAction.FunctionalLocationName;
                    group.GatewayName = lastAction.GatewayName;
                }
                // The groups are rebuilt on every get, ordered by functional location name and
                // then asset name.
                return dict.Values.OrderBy(x => x.FunctionalLocationName).ThenBy((x => x.AssetName)).ToList();
            }
        }

        public List<SensorAction> RelayActions
        {
            // Returns a new list on each call, holding only relay actions, oldest first.
            get { return _allSensorActions.Where(x => x.Type == ReportActionsData.Types.NodeType.RelayNode).OrderBy(x => x.Time).ToList(); }
        }

        public List<GatewayAction> GatewayActions
        {
            get { return _allGatewayActions.OrderBy(x => x.Time).ToList(); }
        }

        public void AddSensorAction(SensorAction iAction)
        {
            _allSensorActions.Add(iAction);
        }

        public void AddGatewayAction(GatewayAction iAction)
        {
            _allGatewayActions.Add(iAction);
        }

        public byte[] ReportActionsDataAsBytes()
        {
            ReportActionsData reportActionsData = new ReportActionsData();
            reportActionsData.AllSensorActions.AddRange(_allSensorActions);
            reportActionsData.AllGatewayActions.AddRange(_allGatewayActions);
            // The buffer is sized exactly by CalculateSize, so WriteTo fills it completely.
            byte[] buffer = new byte[reportActionsData.CalculateSize()];
            CodedOutputStream co = new CodedOutputStream(buffer);
            reportActionsData.WriteTo(co);
            return buffer;
        }

        /// <summary>
        /// Maps the domain enum to the protobuf enum. Any value not listed throws.
        /// </summary>
        public static ReportActionsData.Types.NodeType ConvertToProtoNodeType(NodeType iType)
        {
            switch (iType)
            {
                case NodeType.LeafNode:
                    return ReportActionsData.Types.NodeType.LeafNode;
                case NodeType.MeshNode:
                    return ReportActionsData.Types.NodeType.MeshNode;
                case NodeType.RelayNode:
                    return ReportActionsData.Types.NodeType.RelayNode;
            }
            throw new Exception("Should never reach here");
        }

        public static ReportActionsData.Types.CommissioningResult ConvertToProtoCommissioningResult(CommissioningResult iResult)
        {
            switch (iResult)
            {
                case CommissioningResult.Commissioned:
                    return ReportActionsData.Types.CommissioningResult.Commissioned;
                case CommissioningResult.Decommissioned:
                    return ReportActionsData.Types.CommissioningResult.Decommissioned;
                case CommissioningResult.Fault:
                    return ReportActionsData.Types.CommissioningResult.Fault;
            }
            throw new Exception("Should never reach here");
        }

        /// <summary>
        /// Returns false and adds nothing when iSensor is null. The default battery level of 255
        /// records that no reading exists.
        /// </summary>
        public bool AddCommissionedSensorLocation(NGSensorLocation iSensor, List<NGFunctionalLocation> iFunctionalLocation, List<NGGateway> iGateways, String iOriginalHwId = "", byte iBatteryLevel = NO_BATTERY_LEVEL)
        {
            if (iSensor == null)
                return false;

            SensorAction action = CreateSensorAction(iSensor, iFunctionalLocation, iGateways, iOriginalHwId, iBatteryLevel);
            _allSensorActions.Add(action);
            return true;
        }

        /// <summary>
        /// Returns false and adds nothing when iGateway is null. Otherwise the built action is
        /// appended to the gateway list.
        /// </summary>
        public bool AddCommissionedGateway(NGGateway iGateway, String iOriginalHwId = "", bool iIsCommissionTypeUpdate = false)
        {
            if (iGateway == null)
                return false;

            GatewayAction action = CreateGatewayAction(iGateway, iOriginalHwId, iIsCommissionTypeUpdate);
            _allGatewayActions.Add(action);
            return true;
        }

        public static SensorAction CreateSensorAction(NGSensorLocation iSensor, List<NGFunctionalLocation> iFunctionalLocations, List<NGGateway> iGateways, string iOriginalHardwareID, byte iBatteryLevel)
        {
            // The functional location and the asset are found by two separate searches, each
            // taking the first match whose sensor locations include iSensor.ID. If nothing
            // matches, the IDs become 0 and the names become empty.
            NGFunctionalLocation functionalLocation = iFunctionalLocations.FirstOrDefault(fl => fl.Assets.Any(flAsset => flAsset.SensorLocations.Any(sl => sl.ID == iSensor.ID)));
            NGAsset asset = iFunctionalLocations
                .SelectMany(fl => fl.Assets)
                .ToList()
                .FirstOrDefault(flAsset => flAsset.SensorLocations.Exists(sl => sl.ID == iSensor.ID));
            // A decommissioned sensor is reported under the hardware ID passed in by the caller.
            // Every other result uses the sensor's current SensorUID.
            String hwid = iSensor.Result == CommissioningResult.Decommissioned ? iOriginalHardwareID : iSensor.SensorUID;
            return new SensorAction
            {
                HWID = hwid,
                Name = iSensor.Name,
                Type = ConvertToProtoNodeType(iSensor.TypeOfSensor),
                Time = Timestamp.FromDateTime(iSensor.CommissioningDateTime.ToUniversalTime()),
                Result = ConvertToProtoCommissioningResult(iSensor.Result),
                FunctionalLocationID = functionalLocation != null ? functionalLocation.ID : 0,
                FunctionalLocationName = functionalLocation?.Name ?? "",
                AssetID = asset != null ? asset.ID : 0,
                AssetName = asset?.Name ?? "",
                GatewayID = iSensor.GatewayID,
                GatewayName = iGateways.FirstOrDefault(gw => gw.ID == iSensor.GatewayID)?.Name ?? "",
                BatteryLevelPercent = iBatteryLevel,
                HasBatteryLevel = (iBatteryLevel == NO_BATTERY_LEVEL) ? BatteryAvailable.No : BatteryAvailable.Yes,
            };
        }

        public static GatewayAction CreateGatewayAction(NGGateway iGateway, String iOriginalHardwareId = null, bool iIsCommissionTypeUpdate = false)
        {
            // The gateway's parent is treated as an NGRoute. The names collected are those of
            // route locations that have at least one sensor location assigned to this gateway.
            List<String> functionalLocationNames = (iGateway.Parent as NGRoute).FunctionalLocations
                .Where(fl => fl.Assets.Any(asset => asset.SensorLocations.Any(sl => sl.GatewayID == iGateway.ID)))
                .Select(fl => fl.Name)
                .ToList();

            GatewayAction action = new GatewayAction
            {
                HWID = iGateway.Result == CommissioningResult.Commissioned ? iGateway.GatewayUID : iOriginalHardwareId,
                Name = iGateway.Name,
                Time = Timestamp.FromDateTime(iGateway.CommissioningDateTime.ToUniversalTime()),
                Result = iIsCommissionTypeUpdate ? ReportActionsData.Types.CommissioningResult.Updated : ConvertToProtoCommissioningResult(iGateway.Result),
                NetworkConfig = iGateway.Configuration.WriteToFrame()
            };
            action.FunctionalLocationNames.AddRange(functionalLocationNames);
            return action;
        }

        /// <summary>
        /// Keys are local-day numbers computed in AddDeviceToResults. After every entry is added,
        /// each day's list is sorted by date using ReportSelectionItem.CompareTo.
        /// </summary>
        public Dictionary<int, List<ReportSelectionItem>> AllReportSelectionItemsByDate()
        {
            Dictionary<int, List<ReportSelectionItem>> results = new Dictionary<int, List<ReportSelectionItem>>();

            foreach (SensorAction sensorAction in _allSensorActions)
            {
                ReportSelectionItem item = new ReportSelectionItem()
                {
                    date = sensorAction.Time.ToDateTime().ToLocalTime(),
                    name = sensorAction.Name,
                    result = sensorAction.Result
                };
                AddDeviceToResults(results, item);
            }

            foreach (GatewayAction gatewayAction in _allGatewayActions)
            {
                ReportSelectionItem item = new ReportSelectionItem()
                {
                    date = gatewayAction.Time.ToDateTime().ToLocalTime(),
                    name = gatewayAction.Name,
                    result = gatewayAction.Result
                };
                AddDeviceToResults(results, item);
            }
            foreach (KeyValuePair<int, List<ReportSelectionItem>> pair in results)
                pair.Value.Sort();
            return results;
        }

        /// <summary>
        /// Without a date, this counts gateway actions plus sensor groups, so relays are not
        /// counted and a group counts once however many actions it holds. With a date, it counts
        /// every sensor action (relays included) and every gateway action at or before that date.
        /// Timestamps convert to UTC and DateTime comparison ignores Kind, so the date should be
        /// given in UTC.
        /// </summary>
        public int NumberOfEntries(DateTime? iEarlierThan = null)
        {
            if (!iEarlierThan.HasValue)
                return GatewayActions.Count + SensorGroups.Count;
            else
                return _allSensorActions.FindAll(s => s.Time.ToDateTime() <= iEarlierThan).Count + _allGatewayActions.FindAll(g => g.Time.ToDateTime() <= iEarlierThan).Count;
        }

        public DateTime OldestDate()
        {
            var oldestDate = DateTime.MaxValue;
            foreach (SensorAction sensorAction in _allSensorActions)
            {
                if (sensorAction.Time.ToDateTime() < oldestDate)
                    oldestDate = sensorAction.Time.ToDateTime();
            }
            foreach (GatewayAction gatewayAction in _allGatewayActions)
            {
                if (gatewayAction.Time.ToDateTime() < oldestDate)
                    oldestDate = gatewayAction.Time.ToDateTime();
            }
            // DateTime.MaxValue stays unchanged only when no entries exist, and in that case
            // DateTime.MinValue is returned.
            return oldestDate == DateTime.MaxValue ? DateTime.MinValue : oldestDate;
        }

        public int ClearEntriesOlderThan(DateTime iResetDate)
        {
            int numberRemoved = 0;
            // The comparison is inclusive, so entries exactly at iResetDate are removed too. The
            // return value is the total removed from both lists.
            numberRemoved += _allSensorActions.RemoveAll(s => s.Time.ToDateTime() <= iResetDate);
            numberRemoved += _allGatewayActions.RemoveAll(g => g.Time.ToDateTime() <= iResetDate);
            return numberRemoved;
        }

        private void AddDeviceToResults(Dictionary<int, List<ReportSelectionItem>> iResults, ReportSelectionItem iItem)
        {
            // The integer part of the OLE Automation date is the day number. For example, 45000.75
            // (18:00) truncates to 45000, which is the same key as midnight of that day.
            int key = (int)Math.Truncate(iItem.date.ToOADate());
            List<ReportSelectionItem> list;
            if (iResults.TryGetValue(key, out list))
            {
                list.Add(iItem);
            }
            else
            {
                list = new List<ReportSelectionItem>() { iItem };
                iResults.Add(key, list);
            }
        }
    }

    public class ReportSelectionItem : IComparable
    {
        public string name;
        public ReportActionsData.Types.CommissioningResult result;
        public DateTime date;

        public int CompareTo(object comp)
        {
            // Items are ordered by date alone. Comparing against anything that is not a
            // ReportSelectionItem throws InvalidCastException.
            return date.CompareTo(((ReportSelectionItem)comp).date);
        }
    }

    public class ReportSensorGroup
    {
        /// <summary>
        /// The SensorGroups getter fills these name fields from the group's newest action.
        /// </summary>
        public String FunctionalLocationName;
        public String AssetName;
        public String GatewayName;
        public List<SensorAction> SensorActions { get; set; } = new List<SensorAction>();
    }

}
