/*
 * Converts objects to bytes and back with BinaryFormatter. The output can be a raw byte array, a
 * Base64 string, a plain file, or an encrypted file or byte array, with or without GZip
 * compression first. Every path gets a fresh formatter from NewBinaryFormatter, so all share one
 * assembly-name style. The layered variants chain steps: serialize, compress and encrypt on the
 * way out, then decrypt, decompress and deserialize on the way back, with the same algorithm,
 * password, salt and iteration count. The plain helpers catch any exception and return null or
 * default(T), while the encrypted ones let file and crypto errors reach the caller.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;



namespace Velberex
{
    public static class Serialize
    {
        /// <summary>
        /// Sets simple assembly naming, which writes assembly names without version details, so
        /// stored data can still bind to its types after the assembly version changes.
        /// </summary>
        public static BinaryFormatter NewBinaryFormatter()
        {
            return new BinaryFormatter
            {
                AssemblyFormat = FormatterAssemblyStyle.Simple
            };
        }
        

        #region BINARY


        /// <summary>
         /// Serializes an object instance to a Base64 string.
         /// </summary>
        public static string SerializeToBinaryBase64(object toSerialize)
        {
            try
            {
                var ms = new MemoryStream();
                NewBinaryFormatter().Serialize(ms, toSerialize);
                ms.Close();

                // ToArray still returns the buffer contents after Close, so closing the stream
                // before converting is fine.
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception ex)
            {
                // On failure the exception goes to Alert and control falls through to return null,
                // so callers must test for null rather than catch.
                ex.Alert(true);
            }
            return null;
        }

        /// <summary>
         /// Serializes an object instance to a byte array.
         /// </summary>
        public static byte[] SerializeToBinary(object toSerialize)
        {
            try
            {
                var ms = new MemoryStream();
                NewBinaryFormatter().Serialize(ms, toSerialize);
                ms.Close();

                // As with the Base64 variant, any failure yields null instead of an exception.
                return ms.ToArray();
            }
            catch (Exception ex)
            {
                ex.Alert(true);
            }
            return null;
        }


        /// <summary>
         /// Serialize an object instance to a binary data file.
         /// </summary>
        public static void SerializeToBinaryFile(object toSerialize, string path)
        {
            try
            {
                // FileMode.Create truncates an existing file before anything is written.
                var ms = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
                NewBinaryFormatter().Serialize(ms, toSerialize);
                ms.Flush();
                ms.Close();
                ms.Dispose();
            }
            catch (Exception ex)
            {
                ex.Alert(true);
            }
        }


        /// <summary>
         /// Deserializes an object from base-64 encoded string.
         /// </summary>
         /// <param name="objectData"></param>
        public static T DeserializeFromBinaryBase64<T>(string objectData)
        {
            try
            {
                // A null string, invalid Base64, a deserialization error or a failed cast to T all
                // land in the empty catch and yield default(T). That makes a null or zero result
                // ambiguous between a stored default and a failure.
                var ms = new MemoryStream(Convert.FromBase64String(objectData));
                ms.Seek(0, SeekOrigin.Begin);
                var result = (T)NewBinaryFormatter().Deserialize(ms);
                ms.Close();
                return result;
            }
            catch (Exception)
            {
            }
            return default(T);
        }



        /// <summary>
         /// Serializes the instance to a binary memory stream and encrypts the data
         /// and writes the serialized and encrypted data to a file.
         /// </summary>
         /// <param name="path"></param>
         /// <param name="toSerialize"></param>
         /// <param name="algorithm"></param>
         /// <param name="password"></param>
         /// <param name="salt"></param>
         /// <param name="iterations"></param>
        public static void SerializeToBinaryFileEncrypted(string path, object toSerialize,
            SymmetricAlgorithmType algorithm, string password, Guid? salt = null, int iterations = 10000)
        {
            // Both streams start null so the finally block can tell which were opened and close
            // only those.
            MemoryStream ms = null;
            FileStream fs = null;

            try
            {
                ms = new MemoryStream();

                // *** Serialize to binary memory stream
                var formatter = NewBinaryFormatter();
                try
                {
                    formatter.Serialize(ms, toSerialize);
                }
                catch (SerializationException serializationException)
                {
                    serializationException.Alert(true);
                    // This return happens before the file is opened, so no output file is created
                    // or truncated when the object can't be serialized.
                    return;
                }

                // Serializing leaves the position at the end, so the stream is rewound for the
                // encryptor to read it from the beginning.
                ms.Seek(0, SeekOrigin.Begin);

                // *** open a file
                fs = new FileStream(path, FileMode.Create);

                // Without a salt a fixed default GUID is used, the same one
                // DeserializeFromBinaryFileEncrypted falls back to, so default-salted files
                // round-trip. Exceptions other than SerializationException, such as I/O or
                // encryption errors, reach the caller after the finally block closes the streams.
                Cryptography.SymmetricEncryptStream(ms, fs, algorithm, password, salt ?? new Guid("{8D648FE8-CEE5-493C-9E2A-15C08B21EABC}"), iterations);


            }
            finally
            {
                if (ms != null)
                {
                    ms.Close();
                    ms.Dispose();
                }
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
        }


        /// <summary>
         /// Reads and decrypts a file and deserializes an instance from it.
         /// </summary>
         /// <param name="path"></param>
        public static T DeserializeFromBinaryFileEncrypted<T>(string path,
            SymmetricAlgorithmType algorithm, string password,
            Guid? salt = null, int iterations = 10000)
        {
            FileStream fs = null;
            MemoryStream ms = null;


            try
            {
                ms = new MemoryStream();

                // *** Open and read in and decrypt data
                fs = new FileStream(path, FileMode.Open, FileAccess.Read);


                // Decrypts the whole file into memory. Exceptions from opening the file or from
                // decryption are not caught here and reach the caller.
                Cryptography.SymmetricDecryptStream(fs, ms, algorithm, password, salt ?? new Guid("{8D648FE8-CEE5-493C-9E2A-15C08B21EABC}"), iterations);

                ms.Seek(0, SeekOrigin.Begin);

                var formatter = NewBinaryFormatter();
                try
                {
                    // Returning inside try still runs the finally block, so both streams are
                    // closed first. A SerializationException falls through to return default(T),
                    // but a failed cast to T is not caught and propagates.
                    return (T)formatter.Deserialize(ms);
                }
                catch (SerializationException serializationException)
                {
                    serializationException.Alert(true);
                }

            }
            finally
            {
                if (ms != null)
                {
                    ms.Close();
                    ms.Dispose();
                }
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }

            return default(T);
        }

        /// <summary>
        /// Deserializes an object from a serialized byte array.
        /// </summary>
        public static T DeserializeFromBinary<T>(byte[] objectData)
        {
            try
            {
                // A null array makes the MemoryStream constructor throw, which the empty catch
                // turns into default(T). Both compressed readers end with this method.
                var ms = new MemoryStream(objectData);
                ms.Seek(0, SeekOrigin.Begin);
                var result = (T)NewBinaryFormatter().Deserialize(ms);
                ms.Close();
                ms.Dispose();
                return result;
            }
            catch (Exception)
            {
            }
            return default(T);
        }

        /// <summary>
         /// Deserializes an object instance from a binary data file.
         /// </summary>
        public static T DeserializeFromBinaryFile<T>(string path)
        {
            try
            {
                // Opens read-only with FileMode.Open, so a missing file throws and is absorbed
                // into a default(T) result.
                var fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                var result = (T)NewBinaryFormatter().Deserialize(fs);
                fs.Close();
                fs.Dispose();
                return result;
            }
            catch (Exception)
            {

            }
            return default(T);
        }


        /// <summary>
        /// Serializes, then GZip-compresses, then encrypts, and the reader must undo these in
        /// reverse order. Its default salt differs from the one used by
        /// SerializeToBinaryFileEncrypted, so files written with defaults by one method can only be
        /// read by its own partner.
        /// </summary>
        public static void SerializeToBinaryCompressedEncryptedFile(string path, object toSerialize, SymmetricAlgorithmType algorithm,
            string password, Guid? salt = null, int iterations = 10000)
        {
            var data = SerializeToBinary(toSerialize);
            data = Compress.GZipCompressBytes(data);

            data = Cryptography.SymmetricEncryptBytes(data, algorithm, password, salt ?? new Guid("{E1C3690B-F7B8-4B1E-B622-F2C4893BB2A0}"), iterations);

            // WriteAllBytes replaces any existing file at the path with the encrypted bytes.
            File.WriteAllBytes(path, data);
        }

        public static T DeserializeFromBinaryCompressedEncryptedFile<T>(string path, SymmetricAlgorithmType algorithm,
            string password,
            Guid? salt = null, int iterations = 10000)
        {
            var data = File.ReadAllBytes(path);
            // Uses the same default salt as the writer above, so both sides must either omit the
            // salt or pass the same value.
            data = Cryptography.SymmetricDecryptBytes(data, algorithm, password, salt ?? new Guid("{E1C3690B-F7B8-4B1E-B622-F2C4893BB2A0}"), iterations);
            data = Compress.GZipDecompressBytes(data);

            return DeserializeFromBinary<T>(data);
        }


        public static byte[] SerializeToBinaryCompressedEncryptedBytes(object toSerialize, SymmetricAlgorithmType algorithm,
            string password)
        {
            // Passes no salt, leaving that to SymmetricEncryptBytes, and fixes 20000 iterations.
            // DeserializeFromBinaryCompressedEncryptedBytes uses the same pair, so data made here
            // decrypts only there or with matching settings.
            var data = Cryptography.SymmetricEncryptBytes(Compress.GZipCompressBytes(SerializeToBinary(toSerialize)), algorithm, password, iterations: 20000);

            return data;
        }

        public static T DeserializeFromBinaryCompressedEncryptedBytes<T>(byte[] data, SymmetricAlgorithmType algorithm,
            string password)
        {
            // Runs the writer's steps in exact reverse: decrypt, then decompress, then
            // deserialize.
            data = Cryptography.SymmetricDecryptBytes(data, algorithm, password, iterations: 20000);
            data = Compress.GZipDecompressBytes(data);

            return DeserializeFromBinary<T>(data);
        }



        #endregion

    }

}
