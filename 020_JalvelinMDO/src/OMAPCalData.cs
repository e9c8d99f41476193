/*
 * Holds one shared set of radio calibration data and moves it between memory, binary files and
 * byte buffers. There are two layouts. Type A has a global section, eight band slots and a battery
 * section; Type B has a global section and one band struct. A file save writes a header of version
 * and section sizes, and then each section method reopens the file and seeks to its fixed offset.
 * A file read compares the header sizes with the current Marshal sizes and reads the sections only
 * when all of them match. The buffer methods reverse each field's bytes, and the static band count
 * set while decoding global data limits how many Type A bands are decoded.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Forms;


namespace Jalvelin.MDO
{
    /// <summary>
    /// There is one instance, built by the static initializer and reached through Singleton(). Its
    /// public fields are handed out directly, so callers change the shared data in place. Every
    /// size check compares against Marshal.SizeOf of the nested types. A field change therefore has
    /// to be made in several places together: the struct, its SizeConst, the array lengths
    /// allocated in the constructors, the file read and write methods, and both byte-array methods.
    /// Otherwise headers, offsets and buffer lengths stop agreeing.
    /// </summary>
    public class OMAPCalData
    {
        // The global calibration data
        public global_cal_class globalCalData;

        // The band specific calibration data
        public band_cal_class_TypeA bandCalDataTypeA;

        // The battery specific calibration data
        public battery_cal_class batteryCalData;

        // Singleton pattern 
        private static OMAPCalData instance = new OMAPCalData();

        // Number of bands
        public static ushort numberOfBands;

        // Size of C structures. This should match the sizeof(structure) value.
        public const short ByteLength = sizeof(byte);
        /// <summary>
        /// Every offset step below is ByteLength * Int16Length = 1 * 2 = 2 bytes for a word, or
        /// ByteLength * Int32Length = 1 * 4 = 4 bytes for a frequency limit. The same products give
        /// both the BlockCopy length and the Array.Reverse span, so one field's bytes are always
        /// copied and reversed together.
        /// </summary>
        public const short Int16Length = sizeof(short);
        /// <summary>
        /// The four-byte step applies only to the uint frequency limits. They are the only 32-bit
        /// fields in either band layout, and they are reversed as one quad rather than as two
        /// words.
        /// </summary>
        public const short Int32Length = sizeof(int);                        

        // Array sizes of different data members in C structure
        private const short arrayLengthAPCCal = 2;
        /// <summary>
        /// These counts feed the SizeConst values of the Type A band struct, and those values fix
        /// Marshal.SizeOf. band_cal_class_TypeA allocates its arrays with the literal lengths 2, 2,
        /// 2 and 16, which must stay equal to these constants. The serializers loop over each
        /// array's real Length, while file headers and buffers are sized from Marshal.SizeOf.
        /// </summary>
        private const short arrayLengthRSSICal = 2;
        /// <summary>
        /// Two squelch words give 4 bytes per band. A different count changes the 88-byte band size
        /// and moves the battery offset, which is built from bandCalDataTypeA.Size().
        /// </summary>
        private const short arrayLengthNoiseSquelch = 2;
        /// <summary>
        /// Sixteen shorts, 32 bytes, of raw name bytes per band. The name is stored as shorts
        /// rather than chars, so encoding the text is up to whoever fills the array.
        /// </summary>
        private const short arrayLengthBandName = 16;

        /// <summary>
        /// Type B keeps one band struct rather than an array. Its file and buffer forms contain
        /// only that struct after the global section, and the band count plays no part in them.
        /// </summary>
        public band_cal_class_TypeB bandCalDataTypeB;

        /// <summary>
        /// The constructor starts this at None. No method in this class reads or changes it after
        /// construction.
        /// </summary>
        public FileOrRadioData fileOrRadioData;

        /// <summary>
        /// Written as the first header word of a Type A file. On the read path the matching word is
        /// read only to step past it.
        /// </summary>
        private ushort typeAVersion;
        /// <summary>
        /// Written as the first header word of a Type B file. As with Type A, the reader reads it
        /// only to reach the size words.
        /// </summary>
        private ushort typeBVersion;

        // Size of version + size
        private const short versionAndSizeLength = 4;


        // Private constructor
        private OMAPCalData()
        {
            // Initialize data members
            globalCalData = new global_cal_class();
            // Each data member is allocated here so that every save, read and size call on the
            // single instance has its objects and arrays in place. Size() and the serializers
            // dereference them without null checks.
            bandCalDataTypeA = new band_cal_class_TypeA();
            // The battery object is used only by the Type A file path, where it forms the last
            // 24-byte section.
            batteryCalData = new battery_cal_class();
            // Both band layouts are allocated up front, so Type A and Type B operations can run on
            // the one instance without further setup.
            bandCalDataTypeB = new band_cal_class_TypeB();
            // This must stay after new global_cal_class(), because that constructor zeroes the
            // same static field. If it were moved earlier, the count would end at 0 and
            // band_cal_class_TypeA.FromByteArray would decode no bands until global data had been
            // decoded.
            numberOfBands = 1;
            fileOrRadioData = FileOrRadioData.None;
        }

        //The following enum indicates what data the variable OMAPCalData points to - structure/radio
        public enum FileOrRadioData
        {
            /// <summary>
            /// The File and Radio values each come in an A and a B form, matching the two
            /// calibration layouts. None is the value set at construction.
            /// </summary>
            FileA,
            FileB,
            RadioA,
            RadioB,
            None
        }

        // To get the only instance 
        public static OMAPCalData Singleton()
        {
            // The instance is created by its static field initializer the first time the class is
            // used. That initializer runs before any static initializer written after it.
            // numberOfBands has no initializer of its own, so it keeps the 1 set by the
            // constructor; giving it one would reset the count after the instance is built.
            return instance;
        }

        // The following pseudo code shows the overall chronology to save data into file
        public void SaveTypeADataToFile(string fileName)
        {
            // Any exception from the header or from a section write ends the whole save with one
            // message box and is not rethrown. Sections written before the failure stay in the
            // file, and the method returns nothing, so the caller cannot tell success from
            // failure.
            try
            {

                // The header is written in its own open-and-close cycle. Each section method then
                // opens the same file again, so only one handle is open at any time.
                using (FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate))
                {
                    using (BinaryWriter binWrite = new BinaryWriter(fs))
                    {
                        binWrite.Seek(0, SeekOrigin.Begin);
                        // The header is four little-endian ushorts from byte 0: version, global
                        // size, band size and battery size. These 8 bytes equal
                        // versionAndSizeLength * Int16Length = 4 * 2, the offset that every
                        // section method seeks past. BinaryWriter always writes little-endian,
                        // unlike the reversed byte order of ToByteArray.
                        binWrite.Write(typeAVersion);
                        // Sizes come from Marshal.SizeOf of the in-memory types, so a later read
                        // can tell whether the file matches the current layout. The global section
                        // is four ushorts, 8 bytes.
                        ushort globalCalSize = (ushort)Marshal.SizeOf(globalCalData);
                        binWrite.Write(globalCalSize);
                        // The band size covers all eight slots, not only numberOfBands. Each band
                        // struct lays out to 88 bytes, so this is 88 * 8 = 704, which still fits
                        // in the ushort header word.
                        ushort bandCalSize = bandCalDataTypeA.Size();
                        binWrite.Write(bandCalSize);
                        // The battery section is twelve two-byte fields, 24 bytes. Marshal.SizeOf
                        // of the class gives that value, and the ushort cast cannot truncate it.
                        ushort batteryCalSize = (ushort)Marshal.SizeOf(batteryCalData);
                        binWrite.Write(batteryCalSize);

                        binWrite.Close();
                    }
                }

                // Sections go at fixed offsets: global at 8, Type A bands at 8 + 8 = 16, and
                // battery at 16 + 704 = 720, giving 744 bytes in all. Each method seeks to an
                // absolute position, so the order of these three calls does not change where bytes
                // land. The using blocks above have released the header handle, which lets each
                // method reopen the file.
                SaveGlobalCalDataToFile(fileName);
                SaveTypeABandCalDataToFile(fileName);
                SaveBatteryCalDataToFile(fileName);


            }
            catch (Exception)
            {
                // One message covers all three sections and the header, so it does not say which
                // write failed.
                MessageBox.Show("Exception in saving Type A data to file.");

            }

        }
                
        /// <summary>
        /// Returns true only when the header's three sizes match the current Marshal sizes and all
        /// three sections are then read without an exception. A mismatch shows one message per
        /// mismatching size and returns false without touching the in-memory data. A missing or
        /// short file throws inside the try, shows a message and returns false, but sections read
        /// before a later failure keep the values already loaded.
        /// </summary>
        public bool ReadTypeADataFromFile(string fileName)
        {
            // Gathers the result of all three size checks, so every mismatch is reported before
            // the decision is made instead of stopping at the first one.
            bool saveStatus = true;
            // The return value starts true and is cleared by a failed size check or by any
            // exception.
            bool ret = true;
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    using (BinaryReader binRead = new BinaryReader(fs))
                    {
                        binRead.BaseStream.Seek(0, SeekOrigin.Begin);
                        // The version word is read so that the following reads land on the size
                        // words. Its value takes no part in the decision.
                        ushort tempVer = binRead.ReadUInt16();
                        ushort globalCalSize = binRead.ReadUInt16();
                        // The check compares against Marshal.SizeOf of the current types. A file
                        // written with a different struct layout, say a band size of 720 against
                        // the current 704, is refused before any section is read.
                        if (globalCalSize != Marshal.SizeOf(globalCalData))
                        {
                            MessageBox.Show(string.Format("Size of the global data in file is {0}. This is not the current size which is {1}", globalCalSize, Marshal.SizeOf(globalCalData)), "Calibration Data Read Failed");
                            saveStatus = false;
                        }
                        ushort bandCalSize = binRead.ReadUInt16();
                        // This compares against the full eight-slot size, so a file holding only
                        // the reported bands would fail here even if its band layout matched.
                        if (bandCalSize != bandCalDataTypeA.Size())
                        {
                            MessageBox.Show(string.Format("Size of the band data in file is {0}. This is not the current size which is {1}", bandCalSize, bandCalDataTypeA.Size()), "Calibration Data Read Failed");
                            saveStatus = false;
                        }
                        ushort batteryCalSize = binRead.ReadUInt16();
                        // The battery check is last. A Type B file, whose header has no battery
                        // word, would supply its first global word here instead, and that mismatch
                        // turns the read into a failure.
                        if (batteryCalSize != Marshal.SizeOf(batteryCalData))
                        {
                            MessageBox.Show(string.Format("Size of the battery data in file is {0}. This is not the current size which is {1}", batteryCalSize, Marshal.SizeOf(batteryCalData)), "Calibration Data Read Failed");
                            saveStatus = false;
                        }
                        binRead.Close();
                    }
                }
                // Section reads start only after the header stream has been closed by its using
                // block. Each section method reopens the file read-only and seeks to its own
                // offset.
                if (saveStatus)
                {
                    // These reads fill only globalCalData.number_of_bands. The static
                    // numberOfBands, which bounds the byte-buffer band decoder, keeps its value on
                    // this file path.
                    ReadGlobalCalDataFromFile(fileName);
                    // All eight band slots are read whatever band count the global section holds,
                    // so every slot is overwritten from the file.
                    ReadTypeABandCalDataFromFile(fileName);
                    ReadBatteryCalDataFromFile(fileName);
                }
                else
                {
                    ret = false;
                }

            }
            catch (Exception)
            {
                ret = false;
                // Apart from this message, the return value is the only signal the caller gets; no
                // exception leaves the method.
                MessageBox.Show("Exception in reading Type A data from file.");
            }
            return ret;
        }

        // The following function saves the global calibration data into the file
        private void SaveGlobalCalDataToFile(string fileName)
        {
            // Opens the file again rather than sharing the header's stream. The Seek below then
            // places the global section at byte 8, right after the header.
            using (FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate))
            {
                using (BinaryWriter binWrite = new BinaryWriter(fs))
                {
                    // Writing each individual member as binary data to avoid endianness issue
                    binWrite.Seek(versionAndSizeLength * Int16Length, SeekOrigin.Begin);
                    // The four fields are written as ushorts in declaration order, 8 bytes,
                    // matching the 8 recorded in the header. Each write advances the writer by
                    // exactly two bytes, with no padding.
                    binWrite.Write(globalCalData.structure_revision_level);
                    binWrite.Write(globalCalData.number_of_bands);
                    binWrite.Write(globalCalData.afc);
                    binWrite.Write(globalCalData.passed_factory_test);
                    // Closing inside the using flushes the four words before the next section
                    // method opens the file.
                    binWrite.Close();

                    // All the data reads and writes except unlock
                    DebugDisplayGlobalData(globalCalData);
                }
            }
        }

        // The following function reads the global calibration data from the file     
        private void ReadGlobalCalDataFromFile(string fileName)
        {
            // The file is opened read-only, so a file marked read-only on disk can still be
            // loaded.
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                // The reading should be in the same order as writing
                using (BinaryReader binRead = new BinaryReader(fs))
                {
                    // This is the same 8-byte offset the writer uses. A file shorter than 16 bytes
                    // throws EndOfStreamException here, and the caller's catch turns that into a
                    // message and a false result.
                    binRead.BaseStream.Seek(versionAndSizeLength * Int16Length, SeekOrigin.Begin);
                    // Values go straight into globalCalData, overwriting its fields one at a time.
                    // A throw partway through leaves the earlier fields already updated.
                    globalCalData.structure_revision_level = binRead.ReadUInt16();
                    // Only the instance field receives the band count here. The static
                    // numberOfBands stays as it was.
                    globalCalData.number_of_bands = binRead.ReadUInt16();
                    globalCalData.afc = binRead.ReadUInt16();                    
                    globalCalData.passed_factory_test = binRead.ReadUInt16();
                    binRead.Close();

                // All the data reads and writes except unlock
                    DebugDisplayGlobalData(globalCalData);
                }
            }
        }

        // The following function saves the Type A band specific calibration data into the file
        private void SaveTypeABandCalDataToFile(string fileName)
        {
            ushort i = 0;
            // Each section method opens its own FileStream. The header write and the earlier
            // sections have already closed theirs, so this open does not meet an existing handle
            // from this class.
            using (FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate))
            {
                using (BinaryWriter binWrite = new BinaryWriter(fs))
                {
                    // Band data starts after the header and the global section: 8 +
                    // Marshal.SizeOf(globalCalData) = 8 + 8 = 16. Each band then takes 88 bytes,
                    // so band k starts at 16 + 88k; band 3, for example, starts at 280.
                    binWrite.Seek(versionAndSizeLength * Int16Length + Marshal.SizeOf(globalCalData), SeekOrigin.Begin);
                    // Iterates all eight slots of bandCalArray whatever numberOfBands holds, so
                    // the bytes written always equal the 704 recorded in the header.
                    foreach (band_cal_struct_TypeA bandCalArrayElement in bandCalDataTypeA.bandCalArray)
                    {
                        // All band_cal_class_TypeA objects in this array are written
                        band_cal_struct_TypeA tempBandCalArrayElement = bandCalArrayElement;
                        // Fields go out in declaration order, in BinaryWriter's little-endian
                        // encoding. Two ushorts, the four uint frequency limits and the six IQ
                        // shorts come first, 2 + 2 + 16 + 12 = 32 bytes before the arrays.
                        binWrite.Write(tempBandCalArrayElement.structure_revision_level);
                        binWrite.Write(tempBandCalArrayElement.reserved_align_32);
                        binWrite.Write(tempBandCalArrayElement.tx_freq_range.min);
                        binWrite.Write(tempBandCalArrayElement.tx_freq_range.max);
                        binWrite.Write(tempBandCalArrayElement.rx_freq_range.min);
                        binWrite.Write(tempBandCalArrayElement.rx_freq_range.max);
                        binWrite.Write(tempBandCalArrayElement.iq_cal.ioff);
                        binWrite.Write(tempBandCalArrayElement.iq_cal.qoff);
                        binWrite.Write(tempBandCalArrayElement.iq_cal.ia);
                        binWrite.Write(tempBandCalArrayElement.iq_cal.qa);
                        binWrite.Write(tempBandCalArrayElement.iq_cal.iv);
                        binWrite.Write(tempBandCalArrayElement.iq_cal.qv);

                        // The two-element APC array is split by field: both power values first,
                        // then both DAC values. ToByteArray instead keeps each entry's pair
                        // together and starts at index 1, so the file form and the buffer form of
                        // a band are not byte-for-byte alike.
                        for (int j = 0; j < tempBandCalArrayElement.apc_cal.Length; j++)
                        {
                            binWrite.Write(tempBandCalArrayElement.apc_cal[j].tx_power_in_dbm_x_10);
                        }

                        for (int j = 0; j < tempBandCalArrayElement.apc_cal.Length; j++)
                        {
                            binWrite.Write(tempBandCalArrayElement.apc_cal[j].dac_value);
                        }

                        // RSSI entries follow the same split, both power readings and then both
                        // ADC readings, 8 bytes in all. The reader must use the same two-loop
                        // order.
                        for (int j = 0; j < tempBandCalArrayElement.rssi_cal.Length; j++)
                        {
                            binWrite.Write(tempBandCalArrayElement.rssi_cal[j].rx_power_in_dbm_x_10);
                        }

                        for (int j = 0; j < tempBandCalArrayElement.rssi_cal.Length; j++)
                        {
                            binWrite.Write(tempBandCalArrayElement.rssi_cal[j].adc_value);
                        }

                        // Two squelch thresholds, 4 bytes, bring the band to 52 bytes before the
                        // padding word and the band id.
                        for (int j = 0; j < tempBandCalArrayElement.noise_squelch_threshold.Length; j++)
                        {
                            binWrite.Write(tempBandCalArrayElement.noise_squelch_threshold[j]);
                        }

                        // The padding word is written like any other field, so its stored value is
                        // kept in the file.
                        binWrite.Write(tempBandCalArrayElement.pad_16bits);
                        binWrite.Write(tempBandCalArrayElement.band_id);
    
                        // band_name is written as 16 shorts, 32 bytes, which ends the band at 88.
                        // A band_name array of any other length would move every later band away
                        // from its 16 + 88k offset and push the battery section past byte 720.
                        foreach (short ch in tempBandCalArrayElement.band_name)
                        {
                            binWrite.Write(ch);
                        }

                        i++;

                        DebugDisplayTypeABandData(tempBandCalArrayElement);
                    }
                    binWrite.Close();
                }
            }
        }
        
        private void ReadTypeABandCalDataFromFile(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                using (BinaryReader binRead = new BinaryReader(fs))
                {
                    // Seeks the FileStream directly. The reader has not read anything yet, so this
                    // also positions the reader at byte 16.
                    fs.Seek(versionAndSizeLength * Int16Length + Marshal.SizeOf(globalCalData), SeekOrigin.Begin);
                    // MaxNumberOfBands() is 8, so exactly the 704 bytes declared in the header are
                    // read. A file shorter than 16 + 704 bytes throws EndOfStreamException partway
                    // through, and the bands read before that point stay updated.
                    for (int i = 0; i < bandCalDataTypeA.MaxNumberOfBands(); i++)
                    {
                        // All band_cal_class_TypeA objects in the array are read from the file
                        band_cal_struct_TypeA tempBandCalArrayElement = bandCalDataTypeA.bandCalArray[i];
                        // Each read matches the width and sign of the writer's field type. For
                        // example, ReadUInt32 consumes the 4 bytes written for a uint frequency
                        // limit.
                        tempBandCalArrayElement.structure_revision_level = binRead.ReadUInt16();
                        tempBandCalArrayElement.reserved_align_32 = binRead.ReadUInt16();
                        tempBandCalArrayElement.tx_freq_range.min = binRead.ReadUInt32();
                        tempBandCalArrayElement.tx_freq_range.max = binRead.ReadUInt32();
                        tempBandCalArrayElement.rx_freq_range.min = binRead.ReadUInt32();
                        tempBandCalArrayElement.rx_freq_range.max = binRead.ReadUInt32();
                        tempBandCalArrayElement.iq_cal.ioff = binRead.ReadInt16();
                        tempBandCalArrayElement.iq_cal.qoff = binRead.ReadInt16();
                        tempBandCalArrayElement.iq_cal.ia = binRead.ReadInt16();
                        tempBandCalArrayElement.iq_cal.qa = binRead.ReadInt16();
                        tempBandCalArrayElement.iq_cal.iv = binRead.ReadInt16();
                        tempBandCalArrayElement.iq_cal.qv = binRead.ReadInt16();

                        // Reads mirror the writer, both APC power values and then both DAC values.
                        // Swapping these loops would put DAC values into power fields without any
                        // error.
                        for (int j = 0; j < tempBandCalArrayElement.apc_cal.Length; j++)
                        {
                            tempBandCalArrayElement.apc_cal[j].tx_power_in_dbm_x_10 = binRead.ReadUInt16();
                        }

                        for (int j = 0; j < tempBandCalArrayElement.apc_cal.Length; j++)
                        {
                            tempBandCalArrayElement.apc_cal[j].dac_value = binRead.ReadUInt16();
                        }

                        // RSSI readings are signed, so ReadInt16 returns values written as 0x8000
                        // to 0xFFFF as negative numbers.
                        for (int j = 0; j < tempBandCalArrayElement.rssi_cal.Length; j++)
                        {
                            tempBandCalArrayElement.rssi_cal[j].rx_power_in_dbm_x_10 = binRead.ReadInt16();
                        }

                        for (int j = 0; j < tempBandCalArrayElement.rssi_cal.Length; j++)
                        {
                            tempBandCalArrayElement.rssi_cal[j].adc_value = binRead.ReadInt16();
                        }

                        for (int j = 0; j < tempBandCalArrayElement.noise_squelch_threshold.Length; j++)
                        {
                            tempBandCalArrayElement.noise_squelch_threshold[j] = binRead.ReadUInt16();
                        }

                        tempBandCalArrayElement.pad_16bits = binRead.ReadUInt16();
                        tempBandCalArrayElement.band_id = binRead.ReadUInt16();

                        // Reads the 16 raw shorts back into the slot's existing name array. The
                        // loop is bounded by that array's length, which must stay 16 to match the
                        // writer.
                        for (int j = 0; j < tempBandCalArrayElement.band_name.Length; j++)
                        {
                            tempBandCalArrayElement.band_name[j] = binRead.ReadInt16();
                        }
                        // Without this assignment, the revision, frequency, IQ, padding and band
                        // id values read into the copy would be lost, and only the arrays would
                        // keep the new data.
                        bandCalDataTypeA.bandCalArray[i] = tempBandCalArrayElement;

                        DebugDisplayTypeABandData(tempBandCalArrayElement);
                    }
                    binRead.Close();
                }
            }
        }

        // The following function saves the battery specific calibration data into the file
        private void SaveBatteryCalDataToFile(string fileName)
        {            
            // The battery section sits after the header, the global section and all eight bands,
            // at 8 + 8 + 704 = 720.
            using (FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate))
            {
                using (BinaryWriter binWrite = new BinaryWriter(fs))
                {
                    // The offset uses bandCalDataTypeA.Size(), the eight-slot size, so it matches
                    // the writer only because the band writer always writes all eight slots.
                    binWrite.Seek(versionAndSizeLength * Int16Length + Marshal.SizeOf(globalCalData) + bandCalDataTypeA.Size(), SeekOrigin.Begin);
                    // Twelve two-byte fields in declaration order, 24 bytes, the size recorded in
                    // the header. Signed and unsigned fields have the same width, so only the
                    // reader's choice of ReadInt16 or ReadUInt16 restores the sign.
                    binWrite.Write(batteryCalData.structure_revision_level);
                    binWrite.Write(batteryCalData.reserved_align_32);
                    binWrite.Write(batteryCalData.battery_voltage_cal_1);
                    binWrite.Write(batteryCalData.battery_voltage_cal_2);
                    binWrite.Write(batteryCalData.spare_1);
                    binWrite.Write(batteryCalData.spare_2);
                    binWrite.Write(batteryCalData.spare_3);
                    binWrite.Write(batteryCalData.spare_4);
                    binWrite.Write(batteryCalData.spare_5);
                    binWrite.Write(batteryCalData.spare_6);
                    binWrite.Write(batteryCalData.spare_7);
                    binWrite.Write(batteryCalData.spare_8);
                    binWrite.Close();

                    DebugDisplayBatteryData(batteryCalData);
                }
            }
        }

        // The following function reads the battery specific calibration data from the file
        private void ReadBatteryCalDataFromFile(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                using (BinaryReader binRead = new BinaryReader(fs))
                {
                    // This is the same 720-byte offset as the writer, derived from
                    // bandCalDataTypeA.Size(). Changing the band layout moves this section as
                    // well.
                    fs.Seek(versionAndSizeLength * Int16Length + Marshal.SizeOf(globalCalData) + bandCalDataTypeA.Size(), SeekOrigin.Begin);
                    // The two leading words are unsigned and the remaining ten signed, matching
                    // the field types of battery_cal_class.
                    batteryCalData.structure_revision_level = binRead.ReadUInt16();
                    batteryCalData.reserved_align_32 = binRead.ReadUInt16();
                    batteryCalData.battery_voltage_cal_1 = binRead.ReadInt16();
                    batteryCalData.battery_voltage_cal_2 = binRead.ReadInt16();
                    batteryCalData.spare_1 = binRead.ReadInt16();
                    batteryCalData.spare_2 = binRead.ReadInt16();
                    batteryCalData.spare_3 = binRead.ReadInt16();
                    batteryCalData.spare_4 = binRead.ReadInt16();
                    batteryCalData.spare_5 = binRead.ReadInt16();
                    batteryCalData.spare_6 = binRead.ReadInt16();
                    batteryCalData.spare_7 = binRead.ReadInt16();
                    batteryCalData.spare_8 = binRead.ReadInt16();
                    binRead.Close();

                    DebugDisplayBatteryData(batteryCalData);
                }
            }
        }

        // The following pseudo code shows the overall chronology to save data into file
        public void SaveTypeBDataToFile(string fileName)
        {
            // Follows the Type A save, but the header holds three ushorts (version, global size
            // and band size) and there is no battery section. Failures are reported the same way:
            // one message and no return value.
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate))
                {
                    using (BinaryWriter binWrite = new BinaryWriter(fs))
                    {
                        binWrite.Seek(0, SeekOrigin.Begin);
                        binWrite.Write(typeBVersion);
                        ushort globalCalSize = (ushort)Marshal.SizeOf(globalCalData);
                        binWrite.Write(globalCalSize);
                        // The Type B band size is Marshal.SizeOf of the single band struct, not a
                        // multiple of a band count.
                        ushort bandCalSize = bandCalDataTypeB.Size();
                        binWrite.Write(bandCalSize);

                        binWrite.Close();
                    }
                }

                // As for Type A, the global data is written at byte 8 and the band struct at 8 + 8
                // = 16, because both section methods use the same 8-byte header offset.
                SaveGlobalCalDataToFile(fileName);
                SaveTypeBBandCalDataToFile(fileName);
            }
            catch (Exception)
            {
                MessageBox.Show("Exception in saving Type B data to file.");
            }
        }

        /// <summary>
        /// Uses the same check-then-read flow as ReadTypeADataFromFile, with two size checks: the
        /// global section and the single Type B band struct. Any mismatch or exception returns
        /// false. A true result means both sections were read.
        /// </summary>
        public bool ReadTypeBDataFromFile(string fileName)
        {
            bool saveStatus = true;
            bool ret = true;
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    using (BinaryReader binRead = new BinaryReader(fs))
                    {
                        binRead.BaseStream.Seek(0, SeekOrigin.Begin);
                        // After the version word only two size words are read, since a Type B
                        // header records no battery section.
                        ushort tempVer = binRead.ReadUInt16();
                        ushort globalCalSize = binRead.ReadUInt16();
                        if (globalCalSize != Marshal.SizeOf(globalCalData))
                        {
                            MessageBox.Show(string.Format("Size of the global data in file is {0}. This is not the current size which is {1}", globalCalSize, Marshal.SizeOf(globalCalData)), "Calibration Data Read Failed");
                            saveStatus = false;
                        }
                        ushort bandCalSize = binRead.ReadUInt16();
                        // The check runs against the struct's marshaled size. A Type A file, whose
                        // third word holds 704, fails here unless the Type B struct happens to
                        // have that size.
                        if (bandCalSize != bandCalDataTypeB.Size())
                        {
                            MessageBox.Show(string.Format("Size of the band data in file is {0}. This is not the current size which is {1}", bandCalSize, bandCalDataTypeB.Size()), "Calibration Data Read Failed");
                            saveStatus = false;
                        }
                        binRead.Close();
                    }
                }
                // Sections are read only if both sizes match. Otherwise the instance keeps its
                // previous global and band values.
                if (saveStatus)
                {
                    ReadGlobalCalDataFromFile(fileName);
                    ReadTypeBBandCalDataFromFile(fileName);
                }
                else
                {
                    ret = false;
                }

            }
            catch (Exception)
            {
                ret = false;
                MessageBox.Show("Exception in reading Type B data from file.");
            }
            return ret;
        }

        private void SaveTypeBBandCalDataToFile(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate))
            {
                using (BinaryWriter binWrite = new BinaryWriter(fs))
                {                    
                    // The band struct starts at byte 16, directly after the header area and the
                    // 8-byte global section.
                    binWrite.Seek(versionAndSizeLength * Int16Length + Marshal.SizeOf(globalCalData), SeekOrigin.Begin);
                    // Every field is written in declaration order with the width of its C# type.
                    // The section's length equals the Marshal.SizeOf recorded in the header only
                    // while the arrays allocated in band_cal_class_TypeB keep their SizeConst
                    // lengths.
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.structure_revision_level);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.pad_16bits_1);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.tx_freq_range.min);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.tx_freq_range.max);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.rx_freq_range.min);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.rx_freq_range.max);
                    // The four six-word driver and HPA tables are written whole, 12 bytes each.
                    // The loops run over each array's real length.
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.ecp_tx_driver_cal.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.ecp_tx_driver_cal[i]);
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.OTP_tx_driver_cal.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.OTP_tx_driver_cal[i]);
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.ecp_tx_HPA_cal.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.ecp_tx_HPA_cal[i]);
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.OTP_tx_HPA_cal.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.OTP_tx_HPA_cal[i]);
                    }
                    // Each power level writes its watts word, then 20 control words, then 20 sense
                    // words: 2 + 40 + 40 = 82 bytes, the size of apc_cal_struct_TypeB. The low,
                    // mid and high levels follow in that order.
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.low_power_tx_cal.watts);
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.low_power_tx_cal.txpwr_ctrl.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.low_power_tx_cal.txpwr_ctrl[i]);
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.low_power_tx_cal.txpwr_sense.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.low_power_tx_cal.txpwr_sense[i]);
                    }
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.mid_power_tx_cal.watts);
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.mid_power_tx_cal.txpwr_ctrl.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.mid_power_tx_cal.txpwr_ctrl[i]);
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.mid_power_tx_cal.txpwr_sense.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.mid_power_tx_cal.txpwr_sense[i]);
                    }
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.high_power_tx_cal.watts);
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.high_power_tx_cal.txpwr_ctrl.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.high_power_tx_cal.txpwr_ctrl[i]);
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.high_power_tx_cal.txpwr_sense.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.high_power_tx_cal.txpwr_sense[i]);
                    }
                    // Two single words follow the three power levels. The reader expects them in
                    // this exact position, before the three-word band-pass table.
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.max_power_watts);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.rx_AGC_control_cal);
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.rx_BPF_control_cal.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.rx_BPF_control_cal[i]);
                    }
                    // The vco word sits between the three-word rx_BPF table and the four-word
                    // oscillator table. Moving it changes the offset of every later field.
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.vco_cont);
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.omap_osc_data.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.omap_osc_data[i]);
                    }
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.ADCPGA_tx_audio_att_int);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.ADCPGA_tx_audio_att_ext);  
                    // Each RSSI level writes one signed power word and then five unsigned ADC
                    // words, 12 bytes. The strong, medium and weak levels follow in that order.
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.rssi_strong_cal.rx_power_in_dbm_x_10);
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.rssi_strong_cal.adc_value.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.rssi_strong_cal.adc_value[i]);
                    }
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.rssi_medium_cal.rx_power_in_dbm_x_10);
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.rssi_medium_cal.adc_value.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.rssi_medium_cal.adc_value[i]);
                    }
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.rssi_weak_cal.rx_power_in_dbm_x_10);
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.rssi_weak_cal.adc_value.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.rssi_weak_cal.adc_value[i]);
                    }
                    // Squelch tables are written open then close, five words each, for the
                    // wideband, narrowband and C4FM sets in turn, 3 * 20 = 60 bytes.
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal[i]);
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal[i]);
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal[i]);
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal[i]);
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal[i]);
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal[i]);
                    }
                    // The deviation block is two six-word TCG tables and the DCG scalar, then two
                    // 20-word analog tables, each followed by its own data scalar. This
                    // interleaving must be kept in the reader.
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.ECP_wideband_TCG_dev.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.ECP_wideband_TCG_dev[i]);
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_TCG_dev.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_TCG_dev[i]);
                    }
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.ECP_DCG_dev_Scalar);
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.ECP_wideband_analog_dev.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.ECP_wideband_analog_dev[i]);
                    }
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.ECP_wideband_data_dev_scalar);
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_analog_dev.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_analog_dev[i]);
                    }
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_4800_data_dev_scalar);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_9600_data_dev_Scalar);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.ECP_C4FM_data_dev_scalar);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.OTP_M4FM_data_dev_scalar);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.regulatory_options);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.pad_16bits_2);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.band_id);
                    // The band name is 16 shorts, 32 bytes, written as raw shorts rather than as a
                    // string.
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.band_name.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.band_name[i]);
                    }
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.reserve_for_speaker_gain_ctrl);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.reserve_for_microphone_gain_ctrl);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.modulation_scalar1);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.modulation_scalar2);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.iq_cm_adj_level);
                    // Four IQ entries of six signed words each, 48 bytes, written field by field
                    // in struct order. The Type A band holds only one such entry.
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.iq_cal.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.iq_cal[i].ioff);
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.iq_cal[i].qoff);
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.iq_cal[i].ia);
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.iq_cal[i].qa);
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.iq_cal[i].iv);
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.iq_cal[i].qv);
                    }
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.low_power_watts_700);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.modulation_scalar1_non_800_norm);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.modulation_scalar2_non_800_norm);
                    // The xnb squelch set has the same open-then-close, five-word shape as the
                    // other squelch tables, but it comes after the modulation scalars.
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal[i]);
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal[i]);
                    }
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.battery_voltage_cal_1);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.battery_voltage_cal_2);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.adcpga_tx_audio_att_rear);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.tx_drv_idq_control);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.tx_final_idq_control_1);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.tx_final_idq_control_2);
                    // tr_switch_attenuation_dbm and its padding are bytes, so BinaryWriter writes
                    // one byte for each. Together they fill one word, which keeps lsm_afc_offset
                    // on a two-byte boundary as in the struct layout.
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.tr_switch_attenuation_dbm);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.tr_switch_attenuation_dbm_padding);
                    binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.lsm_afc_offset);
                    // Twenty spare words close the struct. Their values are stored and read back
                    // like any other field.
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.spare_words.Length; i++)
                    {
                        binWrite.Write(bandCalDataTypeB.bandCalStructTypeB.spare_words[i]);
                    }
                    binWrite.Close();

                    DebugDisplayTypeBBandData(bandCalDataTypeB.bandCalStructTypeB);
                }
            }
        }
        private void ReadTypeBBandCalDataFromFile(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                using (BinaryReader binRead = new BinaryReader(fs))
                {
                    // Seeks to the same byte 16. The reader must consume fields with the same
                    // types and order as SaveTypeBBandCalDataToFile, or every later field is
                    // shifted.
                    fs.Seek(versionAndSizeLength * Int16Length + Marshal.SizeOf(globalCalData), SeekOrigin.Begin);
                    // Fields are assigned directly on bandCalStructTypeB, which is a field of the
                    // class. The writes therefore go into the stored struct, not into a copy, and
                    // no copy-back is needed as in the Type A reader.
                    bandCalDataTypeB.bandCalStructTypeB.structure_revision_level = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.pad_16bits_1 = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.tx_freq_range.min = binRead.ReadUInt32();
                    bandCalDataTypeB.bandCalStructTypeB.tx_freq_range.max = binRead.ReadUInt32();
                    bandCalDataTypeB.bandCalStructTypeB.rx_freq_range.min = binRead.ReadUInt32();
                    bandCalDataTypeB.bandCalStructTypeB.rx_freq_range.max = binRead.ReadUInt32();
                    // Each table loop is bounded by the existing array's length, so those arrays
                    // must already be allocated at their SizeConst lengths.
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.ecp_tx_driver_cal.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.ecp_tx_driver_cal[i] = binRead.ReadUInt16();
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.OTP_tx_driver_cal.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.OTP_tx_driver_cal[i] = binRead.ReadUInt16();
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.ecp_tx_HPA_cal.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.ecp_tx_HPA_cal[i] = binRead.ReadUInt16();
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.OTP_tx_HPA_cal.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.OTP_tx_HPA_cal[i] = binRead.ReadUInt16();
                    }
                    bandCalDataTypeB.bandCalStructTypeB.low_power_tx_cal.watts = binRead.ReadUInt16();
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.low_power_tx_cal.txpwr_ctrl.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.low_power_tx_cal.txpwr_ctrl[i] = binRead.ReadUInt16();
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.low_power_tx_cal.txpwr_sense.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.low_power_tx_cal.txpwr_sense[i] = binRead.ReadUInt16();
                    }
                    bandCalDataTypeB.bandCalStructTypeB.mid_power_tx_cal.watts = binRead.ReadUInt16();
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.mid_power_tx_cal.txpwr_ctrl.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.mid_power_tx_cal.txpwr_ctrl[i] = binRead.ReadUInt16();
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.mid_power_tx_cal.txpwr_sense.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.mid_power_tx_cal.txpwr_sense[i] = binRead.ReadUInt16();
                    }
                    bandCalDataTypeB.bandCalStructTypeB.high_power_tx_cal.watts = binRead.ReadUInt16();
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.high_power_tx_cal.txpwr_ctrl.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.high_power_tx_cal.txpwr_ctrl[i] = binRead.ReadUInt16();
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.high_power_tx_cal.txpwr_sense.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.high_power_tx_cal.txpwr_sense[i] = binRead.ReadUInt16();
                    }
                    bandCalDataTypeB.bandCalStructTypeB.max_power_watts = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.rx_AGC_control_cal = binRead.ReadUInt16();
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.rx_BPF_control_cal.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.rx_BPF_control_cal[i] = binRead.ReadUInt16();
                    }
                    bandCalDataTypeB.bandCalStructTypeB.vco_cont = binRead.ReadUInt16();
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.omap_osc_data.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.omap_osc_data[i] = binRead.ReadUInt16();
                    }
                    bandCalDataTypeB.bandCalStructTypeB.ADCPGA_tx_audio_att_int = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.ADCPGA_tx_audio_att_ext = binRead.ReadUInt16();                    
                    // The power word is signed (ReadInt16) and the five ADC words unsigned,
                    // matching the field types in rssi_cal_struct_TypeB.
                    bandCalDataTypeB.bandCalStructTypeB.rssi_strong_cal.rx_power_in_dbm_x_10 = binRead.ReadInt16();
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.rssi_strong_cal.adc_value.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.rssi_strong_cal.adc_value[i] = binRead.ReadUInt16();
                    }
                    bandCalDataTypeB.bandCalStructTypeB.rssi_medium_cal.rx_power_in_dbm_x_10 = binRead.ReadInt16();
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.rssi_medium_cal.adc_value.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.rssi_medium_cal.adc_value[i] = binRead.ReadUInt16();
                    }
                    bandCalDataTypeB.bandCalStructTypeB.rssi_weak_cal.rx_power_in_dbm_x_10 = binRead.ReadInt16();
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.rssi_weak_cal.adc_value.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.rssi_weak_cal.adc_value[i] = binRead.ReadUInt16();
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal[i] = binRead.ReadUInt16();
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal[i] = binRead.ReadUInt16();
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal[i] = binRead.ReadUInt16();
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal[i] = binRead.ReadUInt16();
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal[i] = binRead.ReadUInt16();
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal[i] = binRead.ReadUInt16();
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.ECP_wideband_TCG_dev.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.ECP_wideband_TCG_dev[i] = binRead.ReadUInt16();
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_TCG_dev.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_TCG_dev[i] = binRead.ReadUInt16();
                    }
                    bandCalDataTypeB.bandCalStructTypeB.ECP_DCG_dev_Scalar = binRead.ReadUInt16();
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.ECP_wideband_analog_dev.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.ECP_wideband_analog_dev[i] = binRead.ReadUInt16();
                    }
                    bandCalDataTypeB.bandCalStructTypeB.ECP_wideband_data_dev_scalar = binRead.ReadUInt16();
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_analog_dev.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_analog_dev[i] = binRead.ReadUInt16();
                    }
                    bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_4800_data_dev_scalar = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.ECP_narrowband_9600_data_dev_Scalar = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.ECP_C4FM_data_dev_scalar = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.OTP_M4FM_data_dev_scalar = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.regulatory_options = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.pad_16bits_2 = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.band_id = binRead.ReadUInt16();
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.band_name.Length; i++)
                    {
                        // Name shorts are read signed, matching the short element type of
                        // band_name.
                        bandCalDataTypeB.bandCalStructTypeB.band_name[i] = binRead.ReadInt16();
                    }
                    bandCalDataTypeB.bandCalStructTypeB.reserve_for_speaker_gain_ctrl = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.reserve_for_microphone_gain_ctrl = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.modulation_scalar1 = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.modulation_scalar2 = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.iq_cm_adj_level = binRead.ReadUInt16();
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.iq_cal.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.iq_cal[i].ioff = binRead.ReadInt16();
                        bandCalDataTypeB.bandCalStructTypeB.iq_cal[i].qoff = binRead.ReadInt16();
                        bandCalDataTypeB.bandCalStructTypeB.iq_cal[i].ia = binRead.ReadInt16();
                        bandCalDataTypeB.bandCalStructTypeB.iq_cal[i].qa = binRead.ReadInt16();
                        bandCalDataTypeB.bandCalStructTypeB.iq_cal[i].iv = binRead.ReadInt16();
                        bandCalDataTypeB.bandCalStructTypeB.iq_cal[i].qv = binRead.ReadInt16();
                    }
                    bandCalDataTypeB.bandCalStructTypeB.low_power_watts_700 = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.modulation_scalar1_non_800_norm = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.modulation_scalar2_non_800_norm = binRead.ReadUInt16();
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal[i] = binRead.ReadUInt16();
                    }
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal[i] = binRead.ReadUInt16();
                    }
                    bandCalDataTypeB.bandCalStructTypeB.battery_voltage_cal_1 = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.battery_voltage_cal_2 = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.adcpga_tx_audio_att_rear = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.tx_drv_idq_control = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.tx_final_idq_control_1 = binRead.ReadUInt16();
                    bandCalDataTypeB.bandCalStructTypeB.tx_final_idq_control_2 = binRead.ReadUInt16();
                    // Two single bytes, read with ReadByte to match the writer's one-byte writes.
                    bandCalDataTypeB.bandCalStructTypeB.tr_switch_attenuation_dbm = binRead.ReadByte();
                    bandCalDataTypeB.bandCalStructTypeB.tr_switch_attenuation_dbm_padding = binRead.ReadByte();
                    // The AFC offset is the one signed scalar near the end of the struct. Reading
                    // it unsigned would turn negative offsets into large positive values.
                    bandCalDataTypeB.bandCalStructTypeB.lsm_afc_offset = binRead.ReadInt16(); 
                    for (int i = 0; i < bandCalDataTypeB.bandCalStructTypeB.spare_words.Length; i++)
                    {
                        bandCalDataTypeB.bandCalStructTypeB.spare_words[i] = binRead.ReadUInt16();
                    }

                    binRead.Close();

                    DebugDisplayTypeBBandData(bandCalDataTypeB.bandCalStructTypeB);
                }
            }
        }

        private void DebugDisplayGlobalData(global_cal_class classGlobal)
        {
        }

        private void DebugDisplayTypeABandData(band_cal_struct_TypeA structTypeA)
        {
            byte[] bytes = new byte[32];
            Buffer.BlockCopy(structTypeA.band_name, 0, bytes, 0, bytes.Count());
        }

        private void DebugDisplayBatteryData(battery_cal_class classbattery)
        {
        }

        private void DebugDisplayTypeBBandData(band_cal_struct_TypeB structTypeB)
        {
            byte[] bytes = new byte[32];
            Buffer.BlockCopy(structTypeB.band_name, 0, bytes, 0, bytes.Count());
        }

        // APC cal structure
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct apc_cal_struct
        {
            /// <summary>
            /// Two unsigned words, 4 bytes per entry. The Type A band holds two entries.
            /// </summary>
            public UInt16 tx_power_in_dbm_x_10;
            public UInt16 dac_value;
        };

        /// <summary>
        /// A class with sequential layout, so Marshal.SizeOf works on the instance itself: four
        /// ushorts, 8 bytes. That is the size stored in file headers and the length of its byte
        /// form.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class global_cal_class
        {
            public ushort structure_revision_level;
            public ushort number_of_bands;
            public ushort afc;
            public ushort passed_factory_test;

            /// <summary>
            /// Creating any global_cal_class zeroes the static OMAPCalData.numberOfBands, which is
            /// shared with Type A band decoding, not only this object's count. passed_factory_test
            /// keeps its default of 0.
            /// </summary>
            public global_cal_class()
            {
                structure_revision_level = 0;
                number_of_bands = 0;
                numberOfBands = 0;
                afc = 0;
            }

            /// <summary>
            /// Produces 8 bytes. BitConverter turns each ushort into host-order bytes, they are
            /// copied in, then reversed in place. On a little-endian host that puts the most
            /// significant byte first; afc = 0x1234, for example, becomes 12 34 at bytes 4 and 5.
            /// </summary>
            public byte[] ToByteArray()
            {
                byte[] bytes = null;
                try
                {
                    // The buffer length comes from Marshal.SizeOf(this), so it grows if fields are
                    // added, but the copy steps below would have to be extended by hand.
                    bytes = new byte[Marshal.SizeOf(this)];
                    int index = 0;
                    Buffer.BlockCopy(BitConverter.GetBytes(structure_revision_level), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(number_of_bands), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(afc), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(passed_factory_test), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    return bytes;

                }
                catch (Exception)
                {
                    // On failure a message is shown and whatever buffer exists is returned,
                    // possibly partly filled, or null if the allocation itself failed.
                    MessageBox.Show("Exception in converting global data to byte array.");
                }
                return bytes;
            }

            /// <summary>
            /// Copies Size() bytes, 8, from unmanaged memory, then decodes four words in the
            /// reverse of ToByteArray's steps. The pointer must reference at least 8 readable
            /// bytes. It also copies number_of_bands into the static numberOfBands, the loop bound
            /// of band_cal_class_TypeA.FromByteArray, so global data must be decoded before Type A
            /// band data.
            /// </summary>
            public bool FromByteArray(IntPtr ptr)
            {
                bool ret = true;
                try
                {
                    byte[] arr = new byte[Size()];
                    Marshal.Copy(ptr, arr, 0, Size());
                    int index = 0;
                    // Reversing the pair and then reading with BitConverter undoes ToByteArray's
                    // reversal. For example, the bytes 00 03 become 03 00 and read as 3 on a
                    // little-endian host.
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    structure_revision_level = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    number_of_bands = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                    // This is the only place in this file that sets the shared band count from
                    // decoded data. A value above 8 later makes the Type A decoder run past its
                    // buffer and bandCalArray, which ends in its catch with false.
                    numberOfBands = number_of_bands;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    afc = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    passed_factory_test = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                catch (Exception)
                {
                    MessageBox.Show("Exception in getting global data from byte array");
                    // Fields decoded before an exception keep their new values, and false is
                    // returned after the message.
                    ret = false;
                }
                return ret;
            }

            /// <summary>
            /// Marshal.SizeOf(this) measures the class's marshaled layout, 8 bytes. Callers compare
            /// it with file headers and size buffers with it.
            /// </summary>
            public ushort Size()
            {
                return (ushort)Marshal.SizeOf(this);
            }
        }

        /// <summary>
        /// The sequential layout mirrors the C struct. With the SizeConst arrays it is 88 bytes: 4
        /// header bytes, 16 of frequency limits, 12 of IQ, 8 of APC, 8 of RSSI, 4 of squelch, 4 of
        /// padding and id, and 32 of name. The array fields are managed references, so a default
        /// instance has null arrays until band_cal_class_TypeA allocates them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        // The following data structure only used for Type A
        public struct band_cal_struct_TypeA
        {
            public UInt16 structure_revision_level;
            public UInt16 reserved_align_32;
            /// <summary>
            /// freq_range_struct holds two uints, so each range adds 8 bytes and starts on a 4-byte
            /// boundary, at offsets 4 and 12.
            /// </summary>
            public freq_range_struct tx_freq_range;
            public freq_range_struct rx_freq_range;
            public iq_cal_struct iq_cal;
            /// <summary>
            /// SizeConst governs only marshaling and Marshal.SizeOf. The managed array's real
            /// length is set where it is allocated, and the serializers use that length.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = arrayLengthAPCCal)]
            public apc_cal_struct[] apc_cal;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = arrayLengthRSSICal)]
            public rssi_cal_struct[] rssi_cal;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = arrayLengthNoiseSquelch)]
            public ushort[] noise_squelch_threshold;
            public UInt16 pad_16bits;
            public UInt16 band_id;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = arrayLengthBandName)]
            public short[] band_name;

            /// <summary>
            /// Reinterprets the 16 shorts as 32 raw bytes in host order and decodes them as UTF-8.
            /// Unused zero shorts become NUL characters, so a name filling 6 bytes comes back as 6
            /// visible characters followed by 26 '\0'. A null band_name throws.
            /// </summary>
            public string Band_Name
            {
                get
                {
                    byte[] bytes = new byte[band_name.Length * 2];
                    Buffer.BlockCopy(band_name, 0, bytes, 0, bytes.Length);
                    return Encoding.UTF8.GetString(bytes);
                }
            }

            /// <summary>
            /// Builds the 88-byte buffer form, each field reversed so that on a little-endian host
            /// it is most significant byte first. The field order matches the file writer except
            /// for the APC and RSSI pairs, which go entry by entry with index 1 before index 0.
            /// </summary>
            public byte[] ToByteArray()
            {
                byte[] bytes = null;
                try
                {
                    bytes = new byte[Marshal.SizeOf(this)];
                    int index = 0;
                    Buffer.BlockCopy(BitConverter.GetBytes(structure_revision_level), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(reserved_align_32), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(tx_freq_range.min), 0, bytes, index, ByteLength * Int32Length);
                    Array.Reverse(bytes, index, ByteLength * Int32Length);
                    index = index + ByteLength * Int32Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(tx_freq_range.max), 0, bytes, index, ByteLength * Int32Length);
                    Array.Reverse(bytes, index, ByteLength * Int32Length);
                    index = index + ByteLength * Int32Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(rx_freq_range.min), 0, bytes, index, ByteLength * Int32Length);
                    Array.Reverse(bytes, index, ByteLength * Int32Length);
                    index = index + ByteLength * Int32Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(rx_freq_range.max), 0, bytes, index, ByteLength * Int32Length);
                    Array.Reverse(bytes, index, ByteLength * Int32Length);
                    index = index + ByteLength * Int32Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(iq_cal.ioff), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(iq_cal.qoff), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(iq_cal.ia), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(iq_cal.qa), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(iq_cal.iv), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(iq_cal.qv), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    // Index 1 of the APC array comes before index 0, with power and DAC kept
                    // together for each entry. FromByteArray reads in exactly this order, so the
                    // two methods must change together.
                    Buffer.BlockCopy(BitConverter.GetBytes(apc_cal[1].tx_power_in_dbm_x_10), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(apc_cal[1].dac_value), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(apc_cal[0].tx_power_in_dbm_x_10), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(apc_cal[0].dac_value), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    // The RSSI pairs follow the APC pattern, index 1 and then index 0, each as a
                    // power word followed by an ADC word.
                    Buffer.BlockCopy(BitConverter.GetBytes(rssi_cal[1].rx_power_in_dbm_x_10), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(rssi_cal[1].adc_value), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(rssi_cal[0].rx_power_in_dbm_x_10), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(rssi_cal[0].adc_value), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    // Noise thresholds and the name go in ascending index order. Only the APC and
                    // RSSI pairs are reordered.
                    for (int i = 0; i < noise_squelch_threshold.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(noise_squelch_threshold[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(pad_16bits), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(band_id), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    // Each name short is reversed like a number, so the raw text bytes in every
                    // pair are swapped in the buffer relative to memory.
                    for (int i = 0; i < band_name.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(band_name[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                }
                catch (Exception)
                {
                    // The message is shown and the partly filled buffer is still returned, so a
                    // caller sees a non-null array even after a failure.
                    MessageBox.Show("Exception in converting Type A band data struct to byte array.");
                }
                return bytes;
            }


            /// <summary>
            /// Decodes an 88-byte buffer laid out in ToByteArray's order. It reverses byte pairs
            /// and quads inside arr itself, so the caller's buffer is changed and decoding it again
            /// would give byte-swapped values. As a struct method it must be called on a stored
            /// location such as bandCalArray[i]. The arrays must already be allocated.
            /// </summary>
            public void FromByteArray(byte[] arr)
            {
                int index = 0;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                structure_revision_level = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                reserved_align_32 = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                // Four-byte frequency fields are reversed as a whole quad. For example, 01 02 03
                // 04 becomes 04 03 02 01 and reads as 0x01020304 on a little-endian host.
                Array.Reverse(arr, index, ByteLength * Int32Length);
                tx_freq_range.min = BitConverter.ToUInt32(arr, index);
                index = index + ByteLength * Int32Length;
                Array.Reverse(arr, index, ByteLength * Int32Length);
                tx_freq_range.max = BitConverter.ToUInt32(arr, index);
                index = index + ByteLength * Int32Length;
                Array.Reverse(arr, index, ByteLength * Int32Length);
                rx_freq_range.min = BitConverter.ToUInt32(arr, index);
                index = index + ByteLength * Int32Length;
                Array.Reverse(arr, index, ByteLength * Int32Length);
                rx_freq_range.max = BitConverter.ToUInt32(arr, index);
                index = index + ByteLength * Int32Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                iq_cal.ioff = BitConverter.ToInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                iq_cal.qoff = BitConverter.ToInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                iq_cal.ia = BitConverter.ToInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                iq_cal.qa = BitConverter.ToInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                iq_cal.iv = BitConverter.ToInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                iq_cal.qv = BitConverter.ToInt16(arr, index);
                index = index + ByteLength * Int16Length;
                // Decoding fills index 1 first, mirroring ToByteArray, so entry order survives the
                // round trip even though the buffer lists the entries in reverse.
                Array.Reverse(arr, index, ByteLength * Int16Length);
                apc_cal[1].tx_power_in_dbm_x_10 = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                apc_cal[1].dac_value = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                apc_cal[0].tx_power_in_dbm_x_10 = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                apc_cal[0].dac_value = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                rssi_cal[1].rx_power_in_dbm_x_10 = BitConverter.ToInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                rssi_cal[1].adc_value = BitConverter.ToInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                rssi_cal[0].rx_power_in_dbm_x_10 = BitConverter.ToInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                rssi_cal[0].adc_value = BitConverter.ToInt16(arr, index);
                index = index + ByteLength * Int16Length;

                // The squelch loop is bounded by the existing array's length, which must be 2 to
                // keep the following fields at their expected positions.
                for (int i = 0; i < noise_squelch_threshold.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    noise_squelch_threshold[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                Array.Reverse(arr, index, ByteLength * Int16Length);
                pad_16bits = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                band_id = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                for (int i = 0; i < band_name.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    // Instead of a ToInt16 call, the reversed pair is block-copied straight into
                    // band_name at byte offset i * 2, which stores the same value in host order.
                    Buffer.BlockCopy(arr, index, band_name, i * ByteLength * Int16Length, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                }
            }
        };

        // Define the type_A band calibration array class
        public class band_cal_class_TypeA
        {
            /// <summary>
            /// Always eight slots, and slot i starts with band_id i. Elements are structs, so
            /// updates must go through bandCalArray[i] rather than a local copy, as the file reader
            /// does with its copy-back.
            /// </summary>
            public band_cal_struct_TypeA[] bandCalArray;

            /// <summary>
            /// Fixes the buffer and file size at 8 * 88 = 704 bytes, whatever number of bands the
            /// radio reports.
            /// </summary>
            private const ushort maxNumberOfBands = 8;

            // Constructor
            public band_cal_class_TypeA()
            {
                // The literal 8 must stay equal to maxNumberOfBands. ToByteArray and the file
                // methods loop up to the constant, so a shorter array would throw.
                bandCalArray = new band_cal_struct_TypeA[8];

                // Adding apc_cal, noise_squelch_threshold, rssi_cal, and band_name (character strings) since they were not being read from the file/hardware and rest of the calibration data are the only members read from file/hardware
                for (int i = 0; i < (bandCalArray.Count()); i++)
                {
                    // The sizes 2, 2, 2 and 16 repeat the SizeConst values. A mismatch would make
                    // the serializers write a different number of bytes from what Marshal.SizeOf
                    // reports.
                    bandCalArray[i].apc_cal = new apc_cal_struct[2];
                    bandCalArray[i].noise_squelch_threshold = new ushort[2];
                    bandCalArray[i].rssi_cal = new rssi_cal_struct[2];
                    bandCalArray[i].band_name = new short[16];
                    // InitializeBand writes into the arrays just allocated, so it must run after
                    // them.
                    InitializeBand(i);                    
                }
            }
           
            /// <summary>
            /// Resets band i to zeros and sets band_id = i; slot 5, for example, gets band id 5. It
            /// writes into the existing arrays, so they must be allocated, and i must be 0 to 7.
            /// structure_revision_level, reserved_align_32 and pad_16bits are left as they are.
            /// </summary>
            public void InitializeBand(int i)
            {	
				bandCalArray[i].tx_freq_range.min = 0;
				bandCalArray[i].tx_freq_range.max = 0;
				bandCalArray[i].rx_freq_range.min = 0;
				bandCalArray[i].rx_freq_range.max = 0;
				bandCalArray[i].iq_cal.ioff = 0;
				bandCalArray[i].iq_cal.ia = 0;
				bandCalArray[i].iq_cal.iv = 0;
				bandCalArray[i].iq_cal.qoff = 0;
				bandCalArray[i].iq_cal.qa = 0;
				bandCalArray[i].iq_cal.qv = 0;
				for(int j = 0; j < bandCalArray[i].apc_cal.Length; j++)
				{
					bandCalArray[i].apc_cal[j].tx_power_in_dbm_x_10 = 0;
					bandCalArray[i].apc_cal[j].dac_value = 0;
				}
				for (int j = 0; j < bandCalArray[i].rssi_cal.Length; j++)
				{
					bandCalArray[i].rssi_cal[j].rx_power_in_dbm_x_10 = 0;
					bandCalArray[i].rssi_cal[j].adc_value = 0;
				}
				for (int j = 0; j < bandCalArray[i].noise_squelch_threshold.Length; j++)
				{
					bandCalArray[i].noise_squelch_threshold[j] = 0;
				}
				bandCalArray[i].band_id = (ushort)i;
				for (int j = 0; j < bandCalArray[i].band_name.Length; j++)
				{
					bandCalArray[i].band_name[j] = 0;
				}
            }
            /// <summary>
            /// Concatenates each slot's 88-byte form at offset i * 88, so slot 2 fills bytes 176 to
            /// 263, for 704 bytes in all. All eight slots are written whatever numberOfBands holds;
            /// SizeFromRadio gives the shorter length for the bands in use.
            /// </summary>
            public byte[] ToByteArray()
            {
                byte[] bytes = null;
                try
                {
                    bytes = new byte[Size()];
                    for (int i = 0; i < maxNumberOfBands; i++)
                    {
                        // Every slot has the same layout, so slot 0's marshaled size serves as the
                        // stride for all of them.
                        int size = Marshal.SizeOf(bandCalArray[0]);
                        Buffer.BlockCopy(bandCalArray[i].ToByteArray(), 0, bytes, i * size, size);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Exception in converting Type A band data class to byte array.");
                }
                return bytes;
            }

            /// <summary>
            /// Copies the full 704 bytes from the pointer, then decodes only the first
            /// numberOfBands slots; the others keep their current values. The pointer must
            /// reference 704 readable bytes even when fewer bands are used, and numberOfBands must
            /// already be set, as global_cal_class.FromByteArray does. With 3 bands, slots 0 to 2
            /// are read from bytes 0 to 263.
            /// </summary>
            public bool FromByteArray(IntPtr ptr)
            {
                bool ret = true;
                try
                {
                    byte[] arr = new byte[Size()];
                    Marshal.Copy(ptr, arr, 0, Size());
                    for (int i = 0; i < OMAPCalData.numberOfBands; i++)
                    {
                        int size = Marshal.SizeOf(bandCalArray[0]);
                        // Each slot gets its own temporary array because the struct decoder
                        // reverses bytes in place in the array it is given.
                        byte[] tempArr = new byte[size];
                        Buffer.BlockCopy(arr, i * size, tempArr, 0, size);
                        // Called on the array element itself, so the struct method updates the
                        // stored slot.
                        bandCalArray[i].FromByteArray(tempArr);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Exception in gettting Type A band data class from byte array.");
                    ret = false;
                }
                return ret;
            }

            public ushort Size()
            {
                // Always the eight-slot size, 704. The file header records this value and file
                // reads compare against it.
                return (ushort)(Marshal.SizeOf(bandCalArray[0]) * maxNumberOfBands);
            }

            public ushort SizeFromRadio()
            {
                // The length of band data for only the reported bands, 88 * numberOfBands. For
                // example, 3 bands give 264 bytes, and a count of 0 gives 0.
                return (ushort)(Marshal.SizeOf(bandCalArray[0]) * OMAPCalData.numberOfBands);
            }

            public ushort MaxNumberOfBands()
            {
                // Returns the constant 8, which the file reader uses as its loop bound.
                return maxNumberOfBands;
            }
        };

        /// <summary>
        /// Twelve two-byte fields, 24 bytes marshaled. The file form and the buffer form both
        /// follow declaration order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class battery_cal_class
        {
            public ushort structure_revision_level;
            public ushort reserved_align_32;
            public short battery_voltage_cal_1;
            public short battery_voltage_cal_2;
            public short spare_1;
            public short spare_2;
            public short spare_3;
            public short spare_4;
            public short spare_5;
            public short spare_6;
            public short spare_7;
            public short spare_8;

            /// <summary>
            /// Only the two voltage fields are set explicitly. The other fields keep the default 0
            /// of a new object.
            /// </summary>
            public battery_cal_class()
            {
                battery_voltage_cal_1 = 0;
                battery_voltage_cal_2 = 0;
            }

            /// <summary>
            /// Produces 24 bytes, each field reversed so that on a little-endian host it is most
            /// significant byte first. For example, battery_voltage_cal_1 = -2 (0xFFFE) is stored
            /// as FF FE at bytes 4 and 5.
            /// </summary>
            public byte[] ToByteArray()
            {
                byte[] bytes = null;
                try
                {
                    bytes = new byte[Marshal.SizeOf(this)];
                    int index = 0;
                    Buffer.BlockCopy(BitConverter.GetBytes(structure_revision_level), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(reserved_align_32), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(battery_voltage_cal_1), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(battery_voltage_cal_2), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(spare_1), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(spare_2), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(spare_3), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(spare_4), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(spare_5), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(spare_6), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(spare_7), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(spare_8), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                }
                catch (Exception)
                {
                    MessageBox.Show("Exception in gettting byte array from battery data.");
                }
                return bytes;
            }
            /// <summary>
            /// Copies 24 bytes from the pointer and decodes them in ToByteArray's order. The signed
            /// fields use ToInt16, so stored values above 0x7FFF come back negative. Returns false,
            /// after a message, if copying or decoding throws.
            /// </summary>
            public bool FromByteArray(IntPtr ptr)
            {
                bool ret = true;
                try
                {
                    byte[] arr = new byte[Marshal.SizeOf(this)];
                    Marshal.Copy(ptr, arr, 0, Marshal.SizeOf(this));
                    int index = 0;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    structure_revision_level = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    reserved_align_32 = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    battery_voltage_cal_1 = BitConverter.ToInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    battery_voltage_cal_2 = BitConverter.ToInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    spare_1 = BitConverter.ToInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    spare_2 = BitConverter.ToInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    spare_3 = BitConverter.ToInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    spare_4 = BitConverter.ToInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    spare_5 = BitConverter.ToInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    spare_6 = BitConverter.ToInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    spare_7 = BitConverter.ToInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    spare_8 = BitConverter.ToInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                catch (Exception)
                {
                    MessageBox.Show("Exception in gettting battery data from byte array.");
                    ret = false;
                }
                return ret;
            }

            public ushort Size()
            {
                // 24 bytes, the value compared with the battery word of a Type A file header.
                return (ushort)Marshal.SizeOf(this);
            }
        };

        // The following data structure only used for Type_B
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct band_cal_struct_TypeB
        {
            /// <summary>
            /// The field order here is the wire order for both the file form and the buffer form,
            /// and every reader and writer walks it top to bottom. Arrays are null in a default
            /// instance; band_cal_class_TypeB allocates each one at its SizeConst length.
            /// </summary>
            public ushort structure_revision_level;
            public ushort pad_16bits_1;
            public freq_range_struct tx_freq_range;
            public freq_range_struct rx_freq_range;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public ushort[] ecp_tx_driver_cal;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public ushort[] OTP_tx_driver_cal;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public ushort[] ecp_tx_HPA_cal;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public ushort[] OTP_tx_HPA_cal;
            /// <summary>
            /// Each power level is a nested struct of 82 bytes, laid out inline, so the three
            /// levels take 246 consecutive bytes.
            /// </summary>
            public apc_cal_struct_TypeB low_power_tx_cal;
            public apc_cal_struct_TypeB mid_power_tx_cal;
            public apc_cal_struct_TypeB high_power_tx_cal;
            public ushort max_power_watts;
            public ushort rx_AGC_control_cal;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public ushort[] rx_BPF_control_cal;
            public ushort vco_cont;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public ushort[] omap_osc_data;
            public ushort ADCPGA_tx_audio_att_int;
            public ushort ADCPGA_tx_audio_att_ext;
            /// <summary>
            /// Each RSSI level is 12 bytes inline: one signed power word and five unsigned ADC
            /// words.
            /// </summary>
            public rssi_cal_struct_TypeB rssi_strong_cal;
            public rssi_cal_struct_TypeB rssi_medium_cal;
            public rssi_cal_struct_TypeB rssi_weak_cal;
            public squelch_cal_struct wideband_squelch_cal;
            public squelch_cal_struct narrowband_squelch_cal;
            public squelch_cal_struct C4FM_squelch_cal;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public ushort[] ECP_wideband_TCG_dev;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public ushort[] ECP_narrowband_TCG_dev;
            public ushort ECP_DCG_dev_Scalar;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public ushort[] ECP_wideband_analog_dev;
            public ushort ECP_wideband_data_dev_scalar;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public ushort[] ECP_narrowband_analog_dev;
            public ushort ECP_narrowband_4800_data_dev_scalar;
            public ushort ECP_narrowband_9600_data_dev_Scalar;
            public ushort ECP_C4FM_data_dev_scalar;
            public ushort OTP_M4FM_data_dev_scalar;
            public ushort regulatory_options;
            public ushort pad_16bits_2;
            public ushort band_id;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public short[] band_name;
            public ushort reserve_for_speaker_gain_ctrl;
            public ushort reserve_for_microphone_gain_ctrl;
            public ushort modulation_scalar1;
            public ushort modulation_scalar2;
            public ushort iq_cm_adj_level;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public iq_cal_struct[] iq_cal;
            public ushort low_power_watts_700;
            public ushort modulation_scalar1_non_800_norm;
            public ushort modulation_scalar2_non_800_norm;
            public squelch_cal_struct xnb_squelch_cal;
            public ushort battery_voltage_cal_1;
            public ushort battery_voltage_cal_2;
            public ushort adcpga_tx_audio_att_rear;
            public ushort tx_drv_idq_control;
            public ushort tx_final_idq_control_1;
            public ushort tx_final_idq_control_2;
           
            /// <summary>
            /// Two single bytes between two-byte fields. Together they occupy one word, so
            /// lsm_afc_offset stays two-byte aligned.
            /// </summary>
            public byte tr_switch_attenuation_dbm;
            public byte tr_switch_attenuation_dbm_padding;
            public short lsm_afc_offset;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public ushort[] spare_words;
            /// <summary>
            /// Produces Marshal.SizeOf(this) bytes, with every multi-byte field reversed so it is
            /// most significant byte first on a little-endian host. It follows the declaration
            /// order exactly, including the single bytes. Unlike the Type A form, array elements
            /// are written in ascending index order.
            /// </summary>
            public byte[] ToByteArray()
            {
                byte[] bytes = null;
                try
                {
                    bytes = new byte[Marshal.SizeOf(this)];
                    int index = 0;
                    Buffer.BlockCopy(BitConverter.GetBytes(structure_revision_level), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(pad_16bits_1), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(tx_freq_range.min), 0, bytes, index, ByteLength * Int32Length);
                    Array.Reverse(bytes, index, ByteLength * Int32Length);
                    index = index + ByteLength * Int32Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(tx_freq_range.max), 0, bytes, index, ByteLength * Int32Length);
                    Array.Reverse(bytes, index, ByteLength * Int32Length);
                    index = index + ByteLength * Int32Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(rx_freq_range.min), 0, bytes, index, ByteLength * Int32Length);
                    Array.Reverse(bytes, index, ByteLength * Int32Length);
                    index = index + ByteLength * Int32Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(rx_freq_range.max), 0, bytes, index, ByteLength * Int32Length);
                    Array.Reverse(bytes, index, ByteLength * Int32Length);
                    index = index + ByteLength * Int32Length;
                    for (int i = 0; i < ecp_tx_driver_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(ecp_tx_driver_cal[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    for (int i = 0; i < OTP_tx_driver_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(OTP_tx_driver_cal[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    for (int i = 0; i < ecp_tx_HPA_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(ecp_tx_HPA_cal[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    for (int i = 0; i < OTP_tx_HPA_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(OTP_tx_HPA_cal[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    // The watts word comes before its two tables for each power level, matching
                    // the nested struct's field order.
                    Buffer.BlockCopy(BitConverter.GetBytes(low_power_tx_cal.watts), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);                    
                    index = index + ByteLength * Int16Length;
                    for (int i = 0; i < low_power_tx_cal.txpwr_ctrl.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(low_power_tx_cal.txpwr_ctrl[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    for (int i = 0; i < low_power_tx_cal.txpwr_sense.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(low_power_tx_cal.txpwr_sense[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(mid_power_tx_cal.watts), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    for (int i = 0; i < mid_power_tx_cal.txpwr_ctrl.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(mid_power_tx_cal.txpwr_ctrl[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    for (int i = 0; i < mid_power_tx_cal.txpwr_sense.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(mid_power_tx_cal.txpwr_sense[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(high_power_tx_cal.watts), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    for (int i = 0; i < high_power_tx_cal.txpwr_ctrl.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(high_power_tx_cal.txpwr_ctrl[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    for (int i = 0; i < high_power_tx_cal.txpwr_sense.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(high_power_tx_cal.txpwr_sense[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(max_power_watts), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(rx_AGC_control_cal), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    for (int i = 0; i < rx_BPF_control_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(rx_BPF_control_cal[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(vco_cont), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    for (int i = 0; i < omap_osc_data.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(omap_osc_data[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(ADCPGA_tx_audio_att_int), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(ADCPGA_tx_audio_att_ext), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    // The signed power word is reversed the same way as unsigned words; only the
                    // decoder's choice of ToInt16 restores the sign.
                    Buffer.BlockCopy(BitConverter.GetBytes(rssi_strong_cal.rx_power_in_dbm_x_10), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    for (int i = 0; i < rssi_strong_cal.adc_value.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(rssi_strong_cal.adc_value[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(rssi_medium_cal.rx_power_in_dbm_x_10), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    for (int i = 0; i < rssi_medium_cal.adc_value.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(rssi_medium_cal.adc_value[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(rssi_weak_cal.rx_power_in_dbm_x_10), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    for (int i = 0; i < rssi_weak_cal.adc_value.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(rssi_weak_cal.adc_value[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    for (int i = 0; i < wideband_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(wideband_squelch_cal.open_squelch_cal[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    for (int i = 0; i < wideband_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(wideband_squelch_cal.close_squelch_cal[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    for (int i = 0; i < narrowband_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(narrowband_squelch_cal.open_squelch_cal[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    for (int i = 0; i < narrowband_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(narrowband_squelch_cal.close_squelch_cal[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    for (int i = 0; i < C4FM_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(C4FM_squelch_cal.open_squelch_cal[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    for (int i = 0; i < C4FM_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(C4FM_squelch_cal.close_squelch_cal[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    for (int i = 0; i < ECP_wideband_TCG_dev.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(ECP_wideband_TCG_dev[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    for (int i = 0; i < ECP_narrowband_TCG_dev.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(ECP_narrowband_TCG_dev[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(ECP_DCG_dev_Scalar), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    for (int i = 0; i < ECP_wideband_analog_dev.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(ECP_wideband_analog_dev[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(ECP_wideband_data_dev_scalar), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    for (int i = 0; i < ECP_narrowband_analog_dev.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(ECP_narrowband_analog_dev[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(ECP_narrowband_4800_data_dev_scalar), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(ECP_narrowband_9600_data_dev_Scalar), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(ECP_C4FM_data_dev_scalar), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(OTP_M4FM_data_dev_scalar), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(regulatory_options), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(pad_16bits_2), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(band_id), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    for (int i = 0; i < band_name.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(band_name[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(reserve_for_speaker_gain_ctrl), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(reserve_for_microphone_gain_ctrl), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(modulation_scalar1), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(modulation_scalar2), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(iq_cm_adj_level), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    for (int i = 0; i < iq_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(iq_cal[i].ioff), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                        Buffer.BlockCopy(BitConverter.GetBytes(iq_cal[i].qoff), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                        Buffer.BlockCopy(BitConverter.GetBytes(iq_cal[i].ia), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                        Buffer.BlockCopy(BitConverter.GetBytes(iq_cal[i].qa), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                        Buffer.BlockCopy(BitConverter.GetBytes(iq_cal[i].iv), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                        Buffer.BlockCopy(BitConverter.GetBytes(iq_cal[i].qv), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(low_power_watts_700), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(modulation_scalar1_non_800_norm), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(modulation_scalar2_non_800_norm), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    for (int i = 0; i < xnb_squelch_cal.open_squelch_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(xnb_squelch_cal.open_squelch_cal[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    for (int i = 0; i < xnb_squelch_cal.close_squelch_cal.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(xnb_squelch_cal.close_squelch_cal[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(battery_voltage_cal_1), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(battery_voltage_cal_2), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(adcpga_tx_audio_att_rear), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(tx_drv_idq_control), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(tx_final_idq_control_1), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;
                    Buffer.BlockCopy(BitConverter.GetBytes(tx_final_idq_control_2), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;

                    // The byte is widened to short only so that BitConverter can be reused.
                    // Copying just the first byte keeps the low byte on a little-endian host: 7
                    // gives {07, 00}, and 07 is stored. A single byte needs no reversal.
                    Buffer.BlockCopy(BitConverter.GetBytes((short)tr_switch_attenuation_dbm), 0, bytes, index, ByteLength);
                    index++;
                    Buffer.BlockCopy(BitConverter.GetBytes((short)tr_switch_attenuation_dbm_padding), 0, bytes, index, ByteLength);
                    index++;

                    // After the two single bytes the index is even again, so the AFC word lands on
                    // the same two-byte boundary as in the struct.
                    Buffer.BlockCopy(BitConverter.GetBytes(lsm_afc_offset), 0, bytes, index, ByteLength * Int16Length);
                    Array.Reverse(bytes, index, ByteLength * Int16Length);
                    index = index + ByteLength * Int16Length;

                    for (int i = 0; i < spare_words.Length; i++)
                    {
                        Buffer.BlockCopy(BitConverter.GetBytes(spare_words[i]), 0, bytes, index, ByteLength * Int16Length);
                        Array.Reverse(bytes, index, ByteLength * Int16Length);
                        index = index + ByteLength * Int16Length;
                    }

                }
                catch (Exception)
                {
                    MessageBox.Show("Exception in gettting byte array from Type B band data struct.");
                }
                return bytes;
            }

            /// <summary>
            /// Decodes the buffer in place, reversing its byte groups, so the caller's array is
            /// modified and cannot be decoded twice. The arrays must exist at their SizeConst
            /// lengths. It must run on the stored struct, as band_cal_class_TypeB does through its
            /// field, not on a copy.
            /// </summary>
            public void FromByteArray(byte[] arr)
            {
                int index = 0;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                structure_revision_level = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                pad_16bits_1 = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int32Length);
                tx_freq_range.min = BitConverter.ToUInt32(arr, index);
                index = index + ByteLength * Int32Length;
                Array.Reverse(arr, index, ByteLength * Int32Length);
                tx_freq_range.max = BitConverter.ToUInt32(arr, index);
                index = index + ByteLength * Int32Length;
                Array.Reverse(arr, index, ByteLength * Int32Length);
                rx_freq_range.min = BitConverter.ToUInt32(arr, index);
                index = index + ByteLength * Int32Length;
                Array.Reverse(arr, index, ByteLength * Int32Length);
                rx_freq_range.max = BitConverter.ToUInt32(arr, index);
                index = index + ByteLength * Int32Length;
                // Each table loop is bounded by the existing array's length, so the allocation in
                // band_cal_class_TypeB decides how many words are consumed here.
                for (int i = 0; i < ecp_tx_driver_cal.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    ecp_tx_driver_cal[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                for (int i = 0; i < OTP_tx_driver_cal.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    OTP_tx_driver_cal[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                for (int i = 0; i < ecp_tx_HPA_cal.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    ecp_tx_HPA_cal[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                for (int i = 0; i < OTP_tx_HPA_cal.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    OTP_tx_HPA_cal[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                Array.Reverse(arr, index, ByteLength * Int16Length);
                low_power_tx_cal.watts = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                for (int i = 0; i < low_power_tx_cal.txpwr_ctrl.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    low_power_tx_cal.txpwr_ctrl[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                for (int i = 0; i < low_power_tx_cal.txpwr_sense.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    low_power_tx_cal.txpwr_sense[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                Array.Reverse(arr, index, ByteLength * Int16Length);
                mid_power_tx_cal.watts = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                for (int i = 0; i < mid_power_tx_cal.txpwr_ctrl.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    mid_power_tx_cal.txpwr_ctrl[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                for (int i = 0; i < mid_power_tx_cal.txpwr_sense.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    mid_power_tx_cal.txpwr_sense[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                Array.Reverse(arr, index, ByteLength * Int16Length);
                high_power_tx_cal.watts = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                for (int i = 0; i < high_power_tx_cal.txpwr_ctrl.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    high_power_tx_cal.txpwr_ctrl[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                for (int i = 0; i < high_power_tx_cal.txpwr_sense.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    high_power_tx_cal.txpwr_sense[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                Array.Reverse(arr, index, ByteLength * Int16Length);
                max_power_watts = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                rx_AGC_control_cal = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                for (int i = 0; i < rx_BPF_control_cal.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    rx_BPF_control_cal[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                Array.Reverse(arr, index, ByteLength * Int16Length);
                vco_cont = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                for (int i = 0; i < omap_osc_data.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    omap_osc_data[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                Array.Reverse(arr, index, ByteLength * Int16Length);
                ADCPGA_tx_audio_att_int = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                ADCPGA_tx_audio_att_ext = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                rssi_strong_cal.rx_power_in_dbm_x_10 = BitConverter.ToInt16(arr, index);
                index = index + ByteLength * Int16Length;
                for (int i = 0; i < rssi_strong_cal.adc_value.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    rssi_strong_cal.adc_value[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                Array.Reverse(arr, index, ByteLength * Int16Length);
                rssi_medium_cal.rx_power_in_dbm_x_10 = BitConverter.ToInt16(arr, index);
                index = index + ByteLength * Int16Length;
                for (int i = 0; i < rssi_medium_cal.adc_value.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    rssi_medium_cal.adc_value[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                Array.Reverse(arr, index, ByteLength * Int16Length);
                rssi_weak_cal.rx_power_in_dbm_x_10 = BitConverter.ToInt16(arr, index);
                index = index + ByteLength * Int16Length;
                for (int i = 0; i < rssi_weak_cal.adc_value.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    rssi_weak_cal.adc_value[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                for (int i = 0; i < wideband_squelch_cal.open_squelch_cal.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    wideband_squelch_cal.open_squelch_cal[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                for (int i = 0; i < wideband_squelch_cal.close_squelch_cal.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    wideband_squelch_cal.close_squelch_cal[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                for (int i = 0; i < narrowband_squelch_cal.open_squelch_cal.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    narrowband_squelch_cal.open_squelch_cal[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                for (int i = 0; i < narrowband_squelch_cal.close_squelch_cal.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    narrowband_squelch_cal.close_squelch_cal[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                for (int i = 0; i < C4FM_squelch_cal.open_squelch_cal.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    C4FM_squelch_cal.open_squelch_cal[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                for (int i = 0; i < C4FM_squelch_cal.close_squelch_cal.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    C4FM_squelch_cal.close_squelch_cal[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                for (int i = 0; i < ECP_wideband_TCG_dev.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    ECP_wideband_TCG_dev[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                for (int i = 0; i < ECP_narrowband_TCG_dev.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    ECP_narrowband_TCG_dev[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                Array.Reverse(arr, index, ByteLength * Int16Length);
                ECP_DCG_dev_Scalar = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                for (int i = 0; i < ECP_wideband_analog_dev.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    ECP_wideband_analog_dev[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                Array.Reverse(arr, index, ByteLength * Int16Length);
                ECP_wideband_data_dev_scalar = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                for (int i = 0; i < ECP_narrowband_analog_dev.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    ECP_narrowband_analog_dev[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                Array.Reverse(arr, index, ByteLength * Int16Length);
                ECP_narrowband_4800_data_dev_scalar = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                ECP_narrowband_9600_data_dev_Scalar = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                ECP_C4FM_data_dev_scalar = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                OTP_M4FM_data_dev_scalar = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                regulatory_options = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                pad_16bits_2 = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                band_id = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                for (int i = 0; i < band_name.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    // As in the Type A decoder, the reversed pair is block-copied into band_name
                    // at byte offset i * 2 instead of going through ToInt16.
                    Buffer.BlockCopy(arr, index, band_name, i * ByteLength * Int16Length, ByteLength * Int16Length);                                        
                    index = index + ByteLength * Int16Length;
                }
                Array.Reverse(arr, index, ByteLength * Int16Length);
                reserve_for_speaker_gain_ctrl = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                reserve_for_microphone_gain_ctrl = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                modulation_scalar1 = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                modulation_scalar2 = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                iq_cm_adj_level = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                for (int i = 0; i < iq_cal.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    iq_cal[i].ioff = BitConverter.ToInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    iq_cal[i].qoff = BitConverter.ToInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    iq_cal[i].ia = BitConverter.ToInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    iq_cal[i].qa = BitConverter.ToInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    iq_cal[i].iv = BitConverter.ToInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    iq_cal[i].qv = BitConverter.ToInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
               

                Array.Reverse(arr, index, ByteLength * Int16Length);
                low_power_watts_700 = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                modulation_scalar1_non_800_norm = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                modulation_scalar2_non_800_norm = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;

                for (int i = 0; i < xnb_squelch_cal.open_squelch_cal.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    xnb_squelch_cal.open_squelch_cal[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                for (int i = 0; i < xnb_squelch_cal.close_squelch_cal.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    xnb_squelch_cal.close_squelch_cal[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }
                Array.Reverse(arr, index, ByteLength * Int16Length);
                battery_voltage_cal_1 = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                battery_voltage_cal_2 = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                adcpga_tx_audio_att_rear = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                tx_drv_idq_control = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                tx_final_idq_control_1 = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;
                Array.Reverse(arr, index, ByteLength * Int16Length);
                tx_final_idq_control_2 = BitConverter.ToUInt16(arr, index);
                index = index + ByteLength * Int16Length;

                // Single bytes are taken as they are, with no reversal, matching ToByteArray.
                tr_switch_attenuation_dbm = arr[index];
                index++;
                
                tr_switch_attenuation_dbm_padding = arr[index];
                index++;

                // The AFC word is reversed and read as signed, the same as in ToByteArray.
                Array.Reverse(arr, index, ByteLength * Int16Length);
                lsm_afc_offset = BitConverter.ToInt16(arr, index);
                index = index + ByteLength * Int16Length;

                for (int i = 0; i < spare_words.Length; i++)
                {
                    Array.Reverse(arr, index, ByteLength * Int16Length);
                    spare_words[i] = BitConverter.ToUInt16(arr, index);
                    index = index + ByteLength * Int16Length;
                }               
            }            
        };

        // Class for the array of band_cal_structure
        public class band_cal_class_TypeB
        {
            /// <summary>
            /// The single Type B band struct. Decoders and readers write into this field directly,
            /// so the stored value changes in place.
            /// </summary>
            public band_cal_struct_TypeB bandCalStructTypeB;     

            // Constructor
            public band_cal_class_TypeB()
            {
                // new band_cal_struct_TypeB() leaves every array field null. Each array must be
                // allocated at its SizeConst length before any serializer runs, because the
                // serializers loop over Length and would throw on null.
                bandCalStructTypeB = new band_cal_struct_TypeB();
                bandCalStructTypeB.ecp_tx_driver_cal = new ushort[6];
                bandCalStructTypeB.OTP_tx_driver_cal = new ushort[6];
                bandCalStructTypeB.ecp_tx_HPA_cal = new ushort[6];
                bandCalStructTypeB.OTP_tx_HPA_cal = new ushort[6];
                // Each power level gets two 20-word tables, matching SizeConst = 20 in
                // apc_cal_struct_TypeB.
                bandCalStructTypeB.low_power_tx_cal.txpwr_ctrl = new ushort[20];
                bandCalStructTypeB.low_power_tx_cal.txpwr_sense = new ushort[20];
                bandCalStructTypeB.mid_power_tx_cal.txpwr_ctrl = new ushort[20];
                bandCalStructTypeB.mid_power_tx_cal.txpwr_sense = new ushort[20];
                bandCalStructTypeB.high_power_tx_cal.txpwr_ctrl = new ushort[20];
                bandCalStructTypeB.high_power_tx_cal.txpwr_sense = new ushort[20];                
                bandCalStructTypeB.rx_BPF_control_cal = new ushort[3];
                bandCalStructTypeB.omap_osc_data = new ushort[4];                
                bandCalStructTypeB.rssi_strong_cal.adc_value = new ushort[5];
                bandCalStructTypeB.rssi_medium_cal.adc_value = new ushort[5];
                bandCalStructTypeB.rssi_weak_cal.adc_value = new ushort[5];
                bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal = new ushort[5];
                bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal = new ushort[5];
                bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal = new ushort[5];
                bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal = new ushort[5];
                bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal = new ushort[5];
                bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal = new ushort[5];
                bandCalStructTypeB.ECP_wideband_TCG_dev = new ushort[6];
                bandCalStructTypeB.ECP_narrowband_TCG_dev = new ushort[6];
                bandCalStructTypeB.ECP_wideband_analog_dev = new ushort[20];
                bandCalStructTypeB.ECP_narrowband_analog_dev = new ushort[20];
                bandCalStructTypeB.band_name = new short[16];
                bandCalStructTypeB.iq_cal = new iq_cal_struct[4];
                bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal = new ushort[5];
                bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal = new ushort[5];
                bandCalStructTypeB.spare_words = new ushort[20];

                // All scalars and tables start at zero except the strong-RSSI ADC values, band_id
                // and the band name.
                bandCalStructTypeB.structure_revision_level = 0;
                bandCalStructTypeB.tx_freq_range.min = 0;
                bandCalStructTypeB.tx_freq_range.max = 0;
                bandCalStructTypeB.rx_freq_range.min = 0;
                bandCalStructTypeB.rx_freq_range.max = 0;
                for(int i = 0;i < bandCalStructTypeB.ecp_tx_driver_cal.Length;i++)
                {
                    bandCalStructTypeB.ecp_tx_driver_cal[i] = 0;
                }
                for (int i = 0; i < bandCalStructTypeB.OTP_tx_driver_cal.Length; i++)
                {
                    bandCalStructTypeB.OTP_tx_driver_cal[i] = 0;
                }
                for (int i = 0; i < bandCalStructTypeB.ecp_tx_HPA_cal.Length; i++)
                {
                    bandCalStructTypeB.ecp_tx_HPA_cal[i] = 0;
                }
                for (int i = 0; i < bandCalStructTypeB.OTP_tx_HPA_cal.Length; i++)
                {
                    bandCalStructTypeB.OTP_tx_HPA_cal[i] = 0;
                }
                bandCalStructTypeB.low_power_tx_cal.watts = 0;
                for (int i = 0; i < bandCalStructTypeB.low_power_tx_cal.txpwr_ctrl.Length; i++)
                {
                    bandCalStructTypeB.low_power_tx_cal.txpwr_ctrl[i] = 0;
                }
                for (int i = 0; i < bandCalStructTypeB.low_power_tx_cal.txpwr_sense.Length; i++)
                {
                    bandCalStructTypeB.low_power_tx_cal.txpwr_sense[i] = 0;
                }
                bandCalStructTypeB.mid_power_tx_cal.watts = 0;
                for (int i = 0; i < bandCalStructTypeB.mid_power_tx_cal.txpwr_ctrl.Length; i++)
                {
                    bandCalStructTypeB.mid_power_tx_cal.txpwr_ctrl[i] = 0;
                }
                for (int i = 0; i < bandCalStructTypeB.mid_power_tx_cal.txpwr_sense.Length; i++)
                {
                    bandCalStructTypeB.mid_power_tx_cal.txpwr_sense[i] = 0;
                }
                bandCalStructTypeB.high_power_tx_cal.watts = 0;
                for (int i = 0; i < bandCalStructTypeB.high_power_tx_cal.txpwr_ctrl.Length; i++)
                {
                    bandCalStructTypeB.high_power_tx_cal.txpwr_ctrl[i] = 0;
                }
                for (int i = 0; i < bandCalStructTypeB.high_power_tx_cal.txpwr_sense.Length; i++)
                {
                    bandCalStructTypeB.high_power_tx_cal.txpwr_sense[i] = 0;
                }
                bandCalStructTypeB.max_power_watts = 0;
                bandCalStructTypeB.rx_AGC_control_cal = 0;
                for (int i = 0; i < bandCalStructTypeB.rx_BPF_control_cal.Length; i++)
                {
                    bandCalStructTypeB.rx_BPF_control_cal[i] = 0;
                }
                bandCalStructTypeB.vco_cont = 0;
                for (int i = 0; i < bandCalStructTypeB.omap_osc_data.Length; i++)
                {
                    bandCalStructTypeB.omap_osc_data[i] = 0;
                }
                bandCalStructTypeB.ADCPGA_tx_audio_att_int = 0;                
                bandCalStructTypeB.ADCPGA_tx_audio_att_ext = 0;
                bandCalStructTypeB.rssi_strong_cal.rx_power_in_dbm_x_10 = 0;
                for (int i = 0; i < bandCalStructTypeB.rssi_strong_cal.adc_value.Length; i++)
                {
                    // The strong-RSSI ADC defaults are 2, unlike the zeros used for every other
                    // table.
                    bandCalStructTypeB.rssi_strong_cal.adc_value[i] = 2;
                }
                bandCalStructTypeB.rssi_medium_cal.rx_power_in_dbm_x_10 = 0;
                for (int i = 0; i < bandCalStructTypeB.rssi_medium_cal.adc_value.Length; i++)
                {
                    bandCalStructTypeB.rssi_medium_cal.adc_value[i] = 0;
                }
                bandCalStructTypeB.rssi_weak_cal.rx_power_in_dbm_x_10 = 0;
                for (int i = 0; i < bandCalStructTypeB.rssi_weak_cal.adc_value.Length; i++)
                {
                    bandCalStructTypeB.rssi_weak_cal.adc_value[i] = 0;
                }
                for (int i = 0; i < bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal.Length; i++)
                {
                    bandCalStructTypeB.wideband_squelch_cal.open_squelch_cal[i] = 0;
                }
                for (int i = 0; i < bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal.Length; i++)
                {
                    bandCalStructTypeB.wideband_squelch_cal.close_squelch_cal[i] = 0;
                }
                for (int i = 0; i < bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal.Length; i++)
                {
                    bandCalStructTypeB.narrowband_squelch_cal.open_squelch_cal[i] = 0;
                }
                for (int i = 0; i < bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal.Length; i++)
                {
                    bandCalStructTypeB.narrowband_squelch_cal.close_squelch_cal[i] = 0;
                }
                for (int i = 0; i < bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal.Length; i++)
                {
                    bandCalStructTypeB.C4FM_squelch_cal.open_squelch_cal[i] = 0;
                }
                for (int i = 0; i < bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal.Length; i++)
                {
                    bandCalStructTypeB.C4FM_squelch_cal.close_squelch_cal[i] = 0;
                }
                for (int i = 0; i < bandCalStructTypeB.ECP_wideband_TCG_dev.Length; i++)
                {
                    bandCalStructTypeB.ECP_wideband_TCG_dev[i] = 0;
                }
                for (int i = 0; i < bandCalStructTypeB.ECP_narrowband_TCG_dev.Length; i++)
                {
                    bandCalStructTypeB.ECP_narrowband_TCG_dev[i] = 0;
                }
                bandCalStructTypeB.ECP_DCG_dev_Scalar = 0;
                for (int i = 0; i < bandCalStructTypeB.ECP_wideband_analog_dev.Length; i++)
                {
                    bandCalStructTypeB.ECP_wideband_analog_dev[i] = 0;
                }
                for (int i = 0; i < bandCalStructTypeB.ECP_narrowband_analog_dev.Length; i++)
                {
                    bandCalStructTypeB.ECP_narrowband_analog_dev[i] = 0;
                }
                bandCalStructTypeB.ECP_wideband_data_dev_scalar = 0;
                bandCalStructTypeB.ECP_narrowband_4800_data_dev_scalar = 0;
                bandCalStructTypeB.ECP_narrowband_9600_data_dev_Scalar = 0;
                bandCalStructTypeB.ECP_C4FM_data_dev_scalar = 0;
                bandCalStructTypeB.OTP_M4FM_data_dev_scalar = 0;
                bandCalStructTypeB.regulatory_options = 0;
                bandCalStructTypeB.pad_16bits_2 = 0;
                // The single band starts with id 1, while the Type A slots number their ids from
                // 0.
                bandCalStructTypeB.band_id = 1;
                // The 6 UTF-8 bytes of "Band 1" are copied byte-wise into band_name, filling
                // shorts 0 to 2 and leaving shorts 3 to 15 zero. A name longer than 32 bytes would
                // make BlockCopy throw.
                string bandNameString = string.Format("Band 1");
                byte[] bytes = Encoding.UTF8.GetBytes(bandNameString);
                Buffer.BlockCopy(bytes, 0, bandCalStructTypeB.band_name, 0, bytes.Count());
                bandCalStructTypeB.reserve_for_speaker_gain_ctrl = 0;
                bandCalStructTypeB.reserve_for_microphone_gain_ctrl = 0;
                bandCalStructTypeB.modulation_scalar1 = 0;
                bandCalStructTypeB.modulation_scalar2 = 0;                
                bandCalStructTypeB.iq_cm_adj_level = 0;
                for (int i = 0; i < bandCalStructTypeB.iq_cal.Length; i++)
                {
                    bandCalStructTypeB.iq_cal[i].ia = 0;
                    bandCalStructTypeB.iq_cal[i].ioff = 0;
                    bandCalStructTypeB.iq_cal[i].iv = 0;
                    bandCalStructTypeB.iq_cal[i].qa = 0;
                    bandCalStructTypeB.iq_cal[i].qoff = 0;
                    bandCalStructTypeB.iq_cal[i].qv = 0;
                }
                bandCalStructTypeB.low_power_watts_700 = 0;
                bandCalStructTypeB.modulation_scalar1_non_800_norm = 0;
                bandCalStructTypeB.modulation_scalar2_non_800_norm = 0;
                for (int i = 0; i < bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal.Length; i++)
                {
                    bandCalStructTypeB.xnb_squelch_cal.open_squelch_cal[i] = 0;
                }
                for (int i = 0; i < bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal.Length; i++)
                {
                    bandCalStructTypeB.xnb_squelch_cal.close_squelch_cal[i] = 0;
                }
                bandCalStructTypeB.battery_voltage_cal_1 = 0;
                bandCalStructTypeB.battery_voltage_cal_2 = 0;
                bandCalStructTypeB.adcpga_tx_audio_att_rear = 0;
                bandCalStructTypeB.tx_drv_idq_control = 0;
                bandCalStructTypeB.tx_final_idq_control_1 = 0;
                bandCalStructTypeB.tx_final_idq_control_2 = 0;
                bandCalStructTypeB.tr_switch_attenuation_dbm_padding = 0;
                bandCalStructTypeB.tr_switch_attenuation_dbm = 0;
                bandCalStructTypeB.tr_switch_attenuation_dbm_padding = 0;
                bandCalStructTypeB.lsm_afc_offset = 0;
                for (int i = 0; i < bandCalStructTypeB.spare_words.Length; i++)
                {
                    bandCalStructTypeB.spare_words[i] = 0;
                }

            }
            public byte[] ToByteArray()
            {
                // Delegates to the struct's own method on the stored field. The result has the
                // struct's full marshaled size.
                return bandCalStructTypeB.ToByteArray();
            }
            /// <summary>
            /// Copies Size() bytes from the pointer into a new array, then decodes them into the
            /// stored struct field. Returns false after a message if the copy or the decode throws.
            /// The pointer must reference at least Size() bytes.
            /// </summary>
            public bool FromByteArray(IntPtr ptr)
            {
                bool ret = true;
                try
                {
                    byte[] arr = new byte[Size()];
                    Marshal.Copy(ptr, arr, 0, Size());
                    bandCalStructTypeB.FromByteArray(arr);
                }
                catch (Exception)
                {
                    MessageBox.Show("Exception in gettting Type B band data class from byte array.");
                    ret = false;
                }
                return ret;
            }
            public ushort Size()
            {
                // Marshal.SizeOf boxes the struct and measures its marshaled layout, which depends
                // only on field types and SizeConst values, not on array contents.
                return (ushort)Marshal.SizeOf(bandCalStructTypeB);
            }
        };


        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct apc_cal_struct_TypeB
        {
            /// <summary>
            /// One power level: a watts word and two 20-word tables, 82 bytes.
            /// </summary>
            public ushort watts;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public ushort[] txpwr_ctrl;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public ushort[] txpwr_sense;
        };

        // Frequency range structure
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct freq_range_struct
        {
            /// <summary>
            /// Two uints, 8 bytes. BinaryWriter and the byte-array code both handle each one as a
            /// 4-byte value.
            /// </summary>
            public uint min;
            public uint max;
        };

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct iq_cal_struct
        {
            /// <summary>
            /// Six signed words, 12 bytes. Type A holds one of these, and Type B an array of four.
            /// </summary>
            public short ioff;
            public short qoff;
            public short ia;
            public short qa;
            public short iv;
            public short qv;
        };

        // RSSI cal structure
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct rssi_cal_struct
        {
            /// <summary>
            /// One signed power reading and one signed ADC reading, 4 bytes. The Type A band holds
            /// two.
            /// </summary>
            public Int16 rx_power_in_dbm_x_10;
            public Int16 adc_value;
        };

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct rssi_cal_struct_TypeB
        {
            /// <summary>
            /// One signed power word followed by five unsigned ADC words, 12 bytes.
            /// </summary>
            public Int16 rx_power_in_dbm_x_10;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public UInt16[] adc_value;
        };


        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct squelch_cal_struct
        {
            /// <summary>
            /// Open and close tables of five unsigned words each, 20 bytes. Type B holds four such
            /// sets.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public UInt16[] open_squelch_cal;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public UInt16[] close_squelch_cal; 
        };

    }
}
