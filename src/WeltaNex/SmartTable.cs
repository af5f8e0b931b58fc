/*
 * Maps a numeric SMART attribute key to a display label, with one switch-based method per table: a
 * general table keyed by decimal IDs, a table keyed by hex values, two short hex-keyed tables, and
 * a near-copy of the general table. Each method is a pure lookup with no shared state, and any key
 * it does not list returns "(Unknown)". The same number can get different labels from different
 * methods, so a caller has to pick the method that matches the device before looking up names.
 */
using System;

namespace WeltaNex {
	/// <summary>
	/// Has no fields, so one instance can serve any number of lookups from any of its methods.
	/// </summary>
	class SmartTable {
		/// <summary>
		/// Decimal keys run in bands 1–13, 160–169, 175–212 and 220–254, with holes. Any other
		/// value, such as 0, 14–159 or anything above 254, falls to the default.
		/// </summary>
		public string GetSmartTable(int index) {
			// Preset to the fallback label. Together with the default case, this means every path
			// returns a non-null string.
			string result = "(Unknown)";

			switch (index) {
				// The low IDs 1 to 13 carry the same labels in GetSmartTable_CSS_SiliconMotion.
				case 1:
					result = "Read Error Rate";
					break;
				case 2:
					result = "Throughput Performance";
					break;
				case 3:
					result = "Spin Up Time";
					break;
				case 4:
					result = "Start/Stop Count";
					break;
				// For example, GetSmartTable(5) returns "Reallocated Sectors Count".
				case 5:
					result = "Reallocated Sectors Count";
					break;
				case 6:
					result = "Read Channel Margin";
					break;
				case 7:
					result = "Seek Error Rate";
					break;
				case 8:
					result = "Seek Time Performance";
					break;
				case 9:
					result = "Power On Hours";
					break;
				case 10:
					result = "Spin Retry Count";
					break;
				case 11:
					result = "Recalibration Retries";
					break;
				case 12:
					result = "Power Cycle Count";
					break;
				// Keys 13 and 201 return the same "Soft Read Error Rate" label, so a label alone
				// does not identify a single ID.
				case 13:
					result = "Soft Read Error Rate";
					break;
				// 160 to 169 are flash-wear entries. 160, 161 and 192 are the only keys whose
				// labels differ from GetSmartTable_CSS_SiliconMotion.
				case 160:
					result = "Uncorrectable Sector Count";
					break;
				case 161:
					result = "Number of valid spare block";
					break;
				case 162:
					result = "Number of child pair";
					break;
				case 163:
					result = "Number of Initial Invalid Block";
					break;
				case 164:
					result = "Total Erase Count";
					break;
				case 165:
					result = "Max Erase Count";
					break;
				case 166:
					result = "Min Erase Count";
					break;
				case 167:
					result = "Average Erase Count";
					break;
				case 168:
					result = "Max Erase Count in Spec";
					break;
				case 169:
					result = "Remain Life Percentage";
					break;
				// 170 to 174 have no case and return "(Unknown)".
				case 175:
					result = "Worst Die Program Fail Count";
					break;
				case 176:
					result = "Worst Die Erase Fail Count";
					break;
				case 177:
					result = "WearLeveling Count";
					break;
				case 178:
					result = "Used Reserved Block Count";
					break;
				case 179:
					result = "Used Reserved Block Count (Total)";
					break;
				case 180:
					result = "Unused Reserved Block Count Total";
					break;
				case 181:
					result = "Program Fail Count";
					break;
				case 182:
					result = "Erase Fail Count";
					break;
				case 183:
					result = "SATA Downshift Error Count or Runtime Bad Block";
					break;
				case 184:
					result = "End-to-End error / IOEDC";
					break;
				case 185:
					result = "Head Stability";
					break;
				case 186:
					result = "Induced Op-Vibration Detection";
					break;
				case 187:
					result = "Uncorrectable Error Count";
					break;
				case 188:
					result = "Command Timeout";
					break;
				case 189:
					result = "High Fly Writes";
					break;
				case 190:
					result = "Airflow Temperature";
					break;
				// 191 and 221 name the G-sense rate with different capitalisation, so a
				// case-sensitive comparison of labels treats them as two different strings.
				case 191:
					result = "G-sense Error Rate";
					break;
				// GetSmartTable_CSS_SiliconMotion labels key 192 "Power off Retract Count"
				// instead.
				case 192:
					result = "Unexpected Power Loss Count";
					break;
				case 193:
					result = "Load/Unload Cycle Count";
					break;
				case 194:
					result = "Temperature";
					break;
				case 195:
					result = "Hardware ECC Recovered";
					break;
				case 196:
					result = "Reallocation Event Count";
					break;
				case 197:
					result = "Current Pending Sector Count";
					break;
				case 198:
					result = "Uncorrectable Sector Count Off Line";
					break;
				case 199:
					result = "Ultra DMA CRC error count";
					break;
				case 200:
					result = "Multi-Zone Error Rate";
					break;
				case 201:
					result = "Soft Read Error Rate";
					break;
				case 202:
					result = "Data Address Mark Errors";
					break;
				// 203 here is "Run Out Cancel", but the same number passed as 0xcb to either short
				// hex table returns an ECC label.
				case 203:
					result = "Run Out Cancel";
					break;
				case 204:
					result = "Soft ECC Correction";
					break;
				case 205:
					result = "Thermal Asperity Rate (TAR)";
					break;
				case 206:
					result = "Flying Height";
					break;
				case 207:
					result = "Spin High Current";
					break;
				case 208:
					result = "Spin Buzz";
					break;
				case 209:
					result = "Offline Seek Performance";
					break;
				case 210:
					result = "Vibration During Write";
					break;
				case 211:
					result = "Vibration During Read";
					break;
				case 212:
					result = "Shock During Write";
					break;
				// 213 to 219 fall to the default; the next band starts at 220.
				case 220:
					result = "Disk Shift";
					break;
				case 221:
					result = "G-Sense Error Rate";
					break;
				case 222:
					result = "Loaded Hours";
					break;
				case 223:
					result = "Load/Unload Retry Count";
					break;
				case 224:
					result = "Load Friction";
					break;
				case 225:
					result = "Host Writes";
					break;
				case 226:
					result = "Load-in Time";
					break;
				// 227 and 229 are skipped, so GetSmartTable(229) returns "(Unknown)", while 0xe5
				// (229) has labels in both short hex tables.
				case 228:
					result = "Torque Amplification Count";
					break;
				case 230:
					result = "GMR Head Amplitude";
					break;
				case 231:
					result = "Temperature/SSD Life Left";
					break;
				// 232 is "Available Reserved Space" here, while 0xe8 (232) is a read-count label
				// in the short hex tables.
				case 232:
					result = "Available Reserved Space";
					break;
				case 233:
					result = "Power-On Hours/Media Wearout Indicator";
					break;
				case 234:
					result = "Average erase count AND Maximum Erase Count";
					break;
				case 235:
					result = "Good Block Count AND System(Free) Block Count";
					break;
				// 236 to 239 are unlisted. The top band from 240 to 254 also leaves out 243, 244,
				// 246 and 247.
				case 240:
					result = "Head Flying Hours/Transfer Error Rate (Fujitsu)";
					break;
				case 241:
					result = "Write Sector Count";
					break;
				case 242:
					result = "Read Sector Count";
					break;
				case 245:
					result = "Flash Write Count";
					break;
				case 248:
					result = "ECC over threshold 1 count";
					break;
				case 249:
					result = "ECC over threshold 2 count";
					break;
				case 250:
					result = "Read Error Retry Rate";
					break;
				case 251:
					result = "Static wear-leveling count";
					break;
				case 252:
					result = "Data refresh count";
					break;
				case 253:
					result = "Bad block count";
					break;
				case 254:
					result = "Free Fall Protection";
					break;
				// Any int not matched above ends here, negative values included.
				default:
					result = "(Unknown)";
					break;
			}

			return result;
		}

        /// <summary>
        /// Keys are hex values from 0x0 to 0xE4 with uneven steps: single steps up to 0x5, steps of
        /// 0x10 from 0x20 to 0xC0, 4 from 0xC0 to 0xC8, 2 from 0xC8 to 0xD8, and 4 again up to
        /// 0xE4. Any key between listed ones returns "(Unknown)".
        /// </summary>
        public string GetSmartTable_PCIe_SMI2260(int index) {
            string result = "(Unknown)";

            switch (index) {
                // 0x2 is not listed, so it falls to the default between Composite Temperature and
                // Available Spare.
                case (0x0):
                    result = "Critical Warning";
                    break;
                case (0x1):
                    result = "Composite Temperature";
                    break;
                case (0x3):
                    result = "Available Spare";
                    break;
                case (0x4):
                    result = "Available Spare Threshold";
                    break;
                case (0x5):
                    result = "Percentage Used";
                    break;
                // From here the counters are 0x10 apart, for example 0x20 Data Units Read and 0x30
                // Data Units Written. A key inside a gap, such as 0x28, is unknown.
                case (0x20):
                    result = "Data Units Read";
                    break;
                case (0x30):
                    result = "Data Units Written";
                    break;
                case (0x40):
                    result = "Host Read Commands";
                    break;
                case (0x50):
                    result = "Host Write Commands";
                    break;
                case (0x60):
                    result = "Controller Busy Time";
                    break;
                case (0x70):
                    result = "Power Cycles";
                    break;
                case (0x80):
                    result = "Power On Hours";
                    break;
                case (0x90):
                    result = "Unsafe Shutdowns";
                    break;
                case (0xA0):
                    result = "Media and Data Integrity Errors";
                    break;
                case (0xB0):
                    result = "Number of Error Information Log Entries";
                    break;
                // 0xC0 and 0xC4 are only 4 apart, breaking the 0x10 spacing used above.
                case (0xC0):
                    result = "Warning Composite Temperature Time";
                    break;
                case (0xC4):
                    result = "Critical Composite Temperature Time";
                    break;
                // Eight sensors sit two apart from 0xC8 to 0xD6. Temperature Sensor n is at 0xC8 +
                // 2 × (n − 1), so sensor 5 is 0xD0.
                case (0xC8):
                    result = "Temperature Sensor 1";
                    break;
                case (0xCA):
                    result = "Temperature Sensor 2";
                    break;
                case (0xCC):
                    result = "Temperature Sensor 3";
                    break;
                case (0xCE):
                    result = "Temperature Sensor 4";
                    break;
                case (0xD0):
                    result = "Temperature Sensor 5";
                    break;
                case (0xD2):
                    result = "Temperature Sensor 6";
                    break;
                case (0xD4):
                    result = "Temperature Sensor 7";
                    break;
                case (0xD6):
                    result = "Temperature Sensor 8";
                    break;
                // The last four keys step by 4 again: transition counts at 0xD8 and 0xDC, and
                // total times at 0xE0 and 0xE4.
                case (0xD8):
                    result = "Thermal Management Temperature 1 Transition Count";
                    break;
                case (0xDC):
                    result = "Thermal Management Temperature 2 Transition Count";
                    break;
                case (0xE0):
                    result = "Total Time For Thermal Management Temperature 1";
                    break;
                case (0xE4):
                    result = "Total Time For Thermal Management Temperature 2";
                    break;

                default:
                    result = "(Unknown)";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Seven hex keys. Every key except 0x2 is also a key of GetSmartTable_CSS_HyperStone, but
        /// with different label wording, so the two methods are not interchangeable.
        /// </summary>
        public string GetSmartTable_ECF_HyperStone(int index) {
            string result = "(Unknown)";
            switch (index) {
                // 0x2 is the only key this method has that GetSmartTable_CSS_HyperStone lacks.
                case (0x2):
                    result = "Throughput Performance";
                    break;
                // 0x2 and 0xc4 (196) get the same labels as keys 2 and 196 of GetSmartTable; the
                // other keys here get different ones.
                case (0xc4):
                    result = "Reallocation Event Count";
                    break;
                case (0xe5):
                    result = "Supplier Spec";
                    break;
                // 0xcb and 0xcc are 203 and 204, which GetSmartTable labels "Run Out Cancel" and
                // "Soft ECC Correction".
                case (0xcb):
                    result = "Total ECC Errors";
                    break;
                case (0xcc):
                    result = "Correctable ECC Errors";
                    break;
                // 0xc7 is 199, which the decimal tables call "Ultra DMA CRC error count".
                case (0xc7):
                    result = "Ultra ATA CRC Error Rate";
                    break;
                // 0xe8 is 232; GetSmartTable gives it "Available Reserved Space".
                case (0xe8):
                    result = "Total Number of Read Commands";
                    break;

                default:
                    result = "(Unknown)";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Six hex keys, the same set as GetSmartTable_ECF_HyperStone without 0x2, so 0x2 returns
        /// "(Unknown)" here.
        /// </summary>
        public string GetSmartTable_CSS_HyperStone(int index) {
            string result = "(Unknown)";
            switch (index) {
                // Here 0xc4 is a spare-block count, not the reallocation label the other tables
                // use for 196.
                case (0xc4):
                    result = "Spare Block Count Attribute";
                    break;
                // 0xe5 (229) has no case in either decimal table.
                case (0xe5):
                    result = "Erase Count Attribute";
                    break;
                // The ECC labels for 0xcb and 0xcc add the word "Attribute" to the wording used by
                // GetSmartTable_ECF_HyperStone.
                case (0xcb):
                    result = "Total ECC Errors Attribute";
                    break;
                case (0xcc):
                    result = "Correctable ECC Errors Attribute";
                    break;
                case (0xe8):
                    result = "Total Number of Reads Attribute";
                    break;
                // 0xc7 comes after 0xe8 here, but case order has no effect on a switch with
                // constant keys.
                case (0xc7):
                    result = "UDMA CRC Errors Attribute";
                    break;
                default:
                    result = "(Unknown)";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Same decimal keys and gaps as GetSmartTable. Only keys 160, 161 and 192 carry different
        /// labels, so reading a device with the other decimal method changes the names of just
        /// those three IDs.
        /// </summary>
        public string GetSmartTable_CSS_SiliconMotion(int index) {
			string result = "(Unknown)";

			switch (index) {
				case 1:
					result = "Read Error Rate";
					break;
				case 2:
					result = "Throughput Performance";
					break;
				case 3:
					result = "Spin Up Time";
					break;
				case 4:
					result = "Start/Stop Count";
					break;
				case 5:
					result = "Reallocated Sectors Count";
					break;
				case 6:
					result = "Read Channel Margin";
					break;
				case 7:
					result = "Seek Error Rate";
					break;
				case 8:
					result = "Seek Time Performance";
					break;
				case 9:
					result = "Power On Hours";
					break;
				case 10:
					result = "Spin Retry Count";
					break;
				case 11:
					result = "Recalibration Retries";
					break;
				case 12:
					result = "Power Cycle Count";
					break;
				case 13:
					result = "Soft Read Error Rate";
					break;
				// Adds "On Line"; GetSmartTable(160) returns the label without it.
				case 160:
					result = "Uncorrectable Sector Count On Line";
					break;
				// GetSmartTable uses "Number of valid spare block" for this key.
				case 161:
					result = "Number of Pure Spare";
					break;
				case 162:
					result = "Number of child pair";
					break;
				case 163:
					result = "Number of Initial Invalid Block";
					break;
				case 164:
					result = "Total Erase Count";
					break;
				case 165:
					result = "Max Erase Count";
					break;
				case 166:
					result = "Min Erase Count";
					break;
				case 167:
					result = "Average Erase Count";
					break;
				case 168:
					result = "Max Erase Count in Spec";
					break;
				case 169:
					result = "Remain Life Percentage";
					break;
				case 175:
					result = "Worst Die Program Fail Count";
					break;
				case 176:
					result = "Worst Die Erase Fail Count";
					break;
				case 177:
					result = "WearLeveling Count";
					break;
				case 178:
					result = "Used Reserved Block Count";
					break;
				case 179:
					result = "Used Reserved Block Count (Total)";
					break;
				case 180:
					result = "Unused Reserved Block Count Total";
					break;
				case 181:
					result = "Program Fail Count";
					break;
				case 182:
					result = "Erase Fail Count";
					break;
				case 183:
					result = "SATA Downshift Error Count or Runtime Bad Block";
					break;
				case 184:
					result = "End-to-End error / IOEDC";
					break;
				case 185:
					result = "Head Stability";
					break;
				case 186:
					result = "Induced Op-Vibration Detection";
					break;
				case 187:
					result = "Uncorrectable Error Count";
					break;
				case 188:
					result = "Command Timeout";
					break;
				case 189:
					result = "High Fly Writes";
					break;
				case 190:
					result = "Airflow Temperature";
					break;
				case 191:
					result = "G-sense Error Rate";
					break;
				// GetSmartTable labels key 192 "Unexpected Power Loss Count" instead.
				case 192:
					result = "Power off Retract Count";
					break;
				case 193:
					result = "Load/Unload Cycle Count";
					break;
				case 194:
					result = "Temperature";
					break;
				case 195:
					result = "Hardware ECC Recovered";
					break;
				case 196:
					result = "Reallocation Event Count";
					break;
				case 197:
					result = "Current Pending Sector Count";
					break;
				case 198:
					result = "Uncorrectable Sector Count Off Line";
					break;
				case 199:
					result = "Ultra DMA CRC error count";
					break;
				case 200:
					result = "Multi-Zone Error Rate";
					break;
				// 201 shares its label with key 13 in this table too.
				case 201:
					result = "Soft Read Error Rate";
					break;
				case 202:
					result = "Data Address Mark Errors";
					break;
				case 203:
					result = "Run Out Cancel";
					break;
				case 204:
					result = "Soft ECC Correction";
					break;
				case 205:
					result = "Thermal Asperity Rate (TAR)";
					break;
				case 206:
					result = "Flying Height";
					break;
				case 207:
					result = "Spin High Current";
					break;
				case 208:
					result = "Spin Buzz";
					break;
				case 209:
					result = "Offline Seek Performance";
					break;
				case 210:
					result = "Vibration During Write";
					break;
				case 211:
					result = "Vibration During Read";
					break;
				case 212:
					result = "Shock During Write";
					break;
				case 220:
					result = "Disk Shift";
					break;
				case 221:
					result = "G-Sense Error Rate";
					break;
				case 222:
					result = "Loaded Hours";
					break;
				case 223:
					result = "Load/Unload Retry Count";
					break;
				case 224:
					result = "Load Friction";
					break;
				case 225:
					result = "Host Writes";
					break;
				case 226:
					result = "Load-in Time";
					break;
				case 228:
					result = "Torque Amplification Count";
					break;
				case 230:
					result = "GMR Head Amplitude";
					break;
				case 231:
					result = "Temperature/SSD Life Left";
					break;
				// 232 keeps the general table's label here, unlike the read-count meaning of 0xe8
				// in the short hex tables.
				case 232:
					result = "Available Reserved Space";
					break;
				case 233:
					result = "Power-On Hours/Media Wearout Indicator";
					break;
				case 234:
					result = "Average erase count AND Maximum Erase Count";
					break;
				case 235:
					result = "Good Block Count AND System(Free) Block Count";
					break;
				case 240:
					result = "Head Flying Hours/Transfer Error Rate (Fujitsu)";
					break;
				case 241:
					result = "Write Sector Count";
					break;
				case 242:
					result = "Read Sector Count";
					break;
				case 245:
					result = "Flash Write Count";
					break;
				case 248:
					result = "ECC over threshold 1 count";
					break;
				case 249:
					result = "ECC over threshold 2 count";
					break;
				case 250:
					result = "Read Error Retry Rate";
					break;
				case 251:
					result = "Static wear-leveling count";
					break;
				case 252:
					result = "Data refresh count";
					break;
				case 253:
					result = "Bad block count";
					break;
				case 254:
					result = "Free Fall Protection";
					break;
				// Anything outside the listed IDs ends here, including negative values and values
				// above 254.
				default:
					result = "(Unknown)";
					break;
			}

			return result;
		}
    }
}
