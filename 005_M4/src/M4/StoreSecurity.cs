/*
 * Packs store packages and store items into byte layouts and reads them back. A package is
 * serialized with protobuf, encrypted with AES only when a secret is given, and compressed. When
 * it is encrypted, five marker bytes summing to 255 are spliced in at fixed positions, and the
 * reader detects them by their sum. A store item gets a header at a random offset that holds a
 * spacing byte, a length, a flag byte and the UTF-8 password bytes, spread among the payload. The
 * item readers walk that header in the same order to recover the password, test it, or decrypt the
 * payload. GetWrappedObject joins item decoding to typed deserialization and caches the result on
 * the item.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace M4
{
    /// <summary>
    /// All members are static and share no state; each call creates its own Random and cipher
    /// objects.
    /// </summary>
    public static class StoreSecurity
    {
        /// <summary>
        /// Returns the package file bytes; DecryptStorePackage reverses them when given the same
        /// secret.
        /// </summary>
        public static byte[] EncryptStorePackage(StorePackage package, string sharedSecret)
        {
            // Only package is checked; a null or blank sharedSecret means no encryption and no
            // marker bytes.
            if (package == null)
            {
                throw new ArgumentNullException("package");
            }

            byte[] data;

            using (MemoryStream stream = new MemoryStream())
            {
                Serializer.Serialize(stream, package);
                data = stream.ToArray();
            }

            // Encryption happens before compression, so a reader must decompress first and decrypt
            // second.
            byte[] compressedEncData = Utils.Compress(string.IsNullOrWhiteSpace(sharedSecret) ? data : EncryptData(data, sharedSecret));

            // Room for the compressed bytes plus the five marker bytes.
            byte[] tmp = new byte[compressedEncData.Length + 5];

            if (!string.IsNullOrWhiteSpace(sharedSecret))
            {
                //we add some data for secured store
                Random rd = new Random();
                // The marker bytes carry no data; only their sum is tested, by
                // HasStorePackagePassword.
                byte[] plc = new byte[5];

                for (int i = 0; i < 5; i++)
                {
                    plc[0] = (byte)rd.Next(0, 52);
                }

                int sum = 0;
                int index = 0;

                // Each pass measures the sum, then nudges one byte by one step toward 255, cycling
                // index 0 to 4. The loop ends on the pass whose measured sum is already 255, so no
                // byte changes after that. Example: bytes 40,0,0,0,0 (sum 40) need 215 increments
                // spread round robin.
                while (sum != 255)
                {
                    sum = 0;
                    foreach (byte b in plc)
                    {
                        sum += b;
                    }

                    // The bounds checks keep a byte from wrapping past 255 or below 0.
                    if (sum < 255 && plc[index] < 255)
                        plc[index]++;

                    if (sum > 255 && plc[index] > 0)
                        plc[index]--;

                    index++;

                    if (index == 5)
                        index = 0;
                }

                // Byte 0 is copied first so that the marker slots land at output positions 5, 10,
                // 15, 20 and 25.
                tmp[0] = compressedEncData[0];

                int j = 1;
                for (int i = 1; i < tmp.Length; i++)
                {
                    // k maps an output position to a marker slot: 5 gives 0, 10 gives 1, up to 25
                    // giving 4. Position 30 gives k = 5, so later multiples of five hold ordinary
                    // data.
                    int k = i / 5 - 1;
                    if (i % 5 == 0 && k < 5)
                    {
                        tmp[i] = plc[k];
                        continue;
                    }

                    // j walks the compressed bytes in order and skips none, so the output is the
                    // input with five bytes inserted.
                    tmp[i] = compressedEncData[j];
                    j++;
                }
            }
            else
            {
                // Without a secret the compressed bytes are returned unchanged, with no marker
                // bytes.
                tmp = compressedEncData;
            }

            return tmp;
        }

        /// <summary>
        /// Sums the five marker slots; byte addition is done in int, so the sum cannot wrap.
        /// fileData needs at least 26 bytes, or the indexing throws.
        /// </summary>
        public static bool HasStorePackagePassword(this byte[] fileData)
        {
            return fileData[5] + fileData[10] + fileData[15] + fileData[20] + fileData[25] == 255;
        }

        /// <summary>
        /// Strips the marker bytes when present, decompresses, decrypts only in the secured case,
        /// then deserializes with protobuf.
        /// </summary>
        public static StorePackage DecryptStorePackage(this byte[] fileData, string sharedSecret)
        {
            StorePackage package;

            byte[] vdat = fileData;
            bool enc = StoreSecurity.HasStorePackagePassword(fileData);

            if (enc)
            {
                // Uses the same position test as the writer to drop positions 5, 10, 15, 20 and
                // 25, restoring the compressed stream.
                vdat = new byte[fileData.Length - 5];
                vdat[0] = fileData[0];

                int k = 1;
                for (int i = 1; i < fileData.Length; i++)
                {
                    int j = (i / 5) - 1;
                    if (i % 5 == 0 && j < 5)
                        continue;

                    vdat[k] = fileData[i];
                    k++;

                }
            }


            // Decompression sits outside the try, so its failures propagate as they are. Only
            // decryption and deserialization failures become "Wrong password!".
            byte[] data = Utils.Decompress(vdat);

            try
            {
                // If the markers are present but sharedSecret is null or empty, DecryptData
                // throws, which also surfaces as "Wrong password!".
                using (MemoryStream stream = new MemoryStream(enc ? StoreSecurity.DecryptData(data, sharedSecret) : data))
                {
                    package = Serializer.Deserialize<StorePackage>(stream);
                }
            }
            catch (Exception)
            {
                throw new Exception("Wrong password!");
            }

            return package;
        }

        /// <summary>
        /// Layout: bytes 0 to 3 hold start as an int in BitConverter order. Byte start holds
        /// distance, start+1 to start+4 hold the password length, and start+5 holds 200 when a
        /// password is stored and 0 otherwise. Password bytes follow at every distance-th position,
        /// and all other positions carry the payload in order. CheckPassword, CheckIfPassword,
        /// DecryptStoreItemData and the other overload read this layout.
        /// </summary>
        public static byte[] EncryptStoreData(byte[] data, string sharedSecret)
        {
            byte[] norm = string.IsNullOrWhiteSpace(sharedSecret) ? data : EncryptData(data, sharedSecret);
            byte[] psw = string.IsNullOrWhiteSpace(sharedSecret) ? new byte[0] : Encoding.UTF8.GetBytes(sharedSecret);

            Random rd = new Random();

            // Total size is the payload, plus 10 header bytes (4 for start, 1 for distance, 4 for
            // the length, 1 for the flag), plus the password bytes.
            int h = norm.Length + 10 + psw.Length;
            int dis = norm.Length - (psw.Length * 2);

            if (dis < 0)
                dis = 5;

            // start is at least 5, so the four start bytes never overlap the inner header. When
            // dis was negative it was set to 5, and Next(5, 5) returns 5.
            int start = rd.Next(5, dis);

            int distance = 0;
            if (psw.Length != 0)
            {
                // Example: a 100-byte payload, a 4-byte password and start 20 give (100 - 20) / 4
                // = 20, which is then capped to 8.
                distance = (norm.Length - start) / psw.Length;
            }

            // distance is stored in a single byte, and the cap keeps the password bytes close
            // together.
            if (distance > 8)
                distance = 8;

            byte[] temp = new byte[h];
            byte[] lenBytes = BitConverter.GetBytes(psw.Length);
            byte[] startBytes = BitConverter.GetBytes(start);

            int pswStart = start + 5;
            int j = 0;
            int z = 0;
            // The flag is written before the loop; the loop passes start+5 without writing, so the
            // flag survives.
            temp[pswStart] = 200;

            if (string.IsNullOrWhiteSpace(sharedSecret))
            {
                temp[pswStart] = 0;
            }

            // Each position is claimed in priority order: start field, distance byte, length
            // bytes, flag, password byte, payload byte.
            for (int i = 0; i < h; i++)
            {
                if (i < 4)
                {
                    temp[i] = startBytes[i];
                    continue;
                }

                if (i == start)
                {
                    temp[i] = (byte)distance;
                    continue;
                }

                if (i > start && i <= start + 5)
                {
                    if (i < start + 5)
                    {
                        // i - 1 - start maps positions start+1 to start+4 onto lenBytes 0 to 3.
                        temp[i] = lenBytes[i - 1 - start];
                    }

                    continue;
                }

                // Example with start 20 and distance 8: pswStart begins at 25, so the password
                // goes to 33, 41, 49 and 57, and positions 4 to 19 and 26 to 32 take payload. With
                // distance 0 the password bytes sit together from start+6.
                if (i >= pswStart + distance && j < psw.Length)
                {
                    temp[i] = psw[j];
                    j++;

                    pswStart += distance;

                    continue;
                }

                // z advances once per payload byte; by the size formula the payload slots number
                // exactly norm.Length.
                temp[i] = norm[z];
                z++;
            }

            return temp;
        }

        /// <summary>
        /// Re-encodes new data with the password recovered from lastData, using the same layout as
        /// the other overload with a fresh random start. A null or empty lastData throws
        /// ArgumentNullException.
        /// </summary>
        public static byte[] EncryptStoreData(byte[] data, byte[] lastData)
        {
            string lastPassword = "";

            byte[] passwordBytes = null;
            int start = 0;
            int distance = 0;

            byte[] lenBytes = new byte[4];
            byte[] startBytes = new byte[4];

            int pswStart = 5;
            int z = 0;

            if (lastData != null && lastData.Length != 0)
            {
                bool hasPassw = false;
                int len = 0;

                // The scan uses the writer's priority order, so it finds the password bytes at the
                // same positions.
                for (int i = 0; i < lastData.Length; i++)
                {
                    if (i < 4)
                    {
                        startBytes[i] = lastData[i];
                        if (i == 3)
                        {
                            start = BitConverter.ToInt32(startBytes, 0);
                            pswStart = start + 5;
                            // Once all four start bytes are known, distance, length and flag are
                            // read relative to start.
                            distance = (int)lastData[start];

                            for (int n = 1; n < 5; n++)
                            {
                                lenBytes[n - 1] = lastData[start + n];
                            }

                            len = BitConverter.ToInt32(lenBytes, 0);
                            hasPassw = lastData[start + 5] == 200;

                            passwordBytes = new byte[len];

                            // Without the flag no password bytes follow, so the scan stops.
                            if (!hasPassw)
                                break;
                        }

                        continue;
                    }

                    if (i == start)
                    {

                        continue;
                    }

                    if (i > start && i <= start + 5)
                    {

                        continue;
                    }

                    if (i >= pswStart + distance && z < len)
                    {
                        if (passwordBytes != null)
                        {
                            passwordBytes[z] = lastData[i];
                        }
                        z++;

                        pswStart += distance;
                    }
                    else
                    {
                        // Payload positions are skipped here; only the password bytes are needed.
                        continue;
                    }

                    if (z == len)
                    {
                        break;
                    }
                }

                if (hasPassw)
                {
                    lastPassword = Encoding.UTF8.GetString(passwordBytes);
                }
            }
            else
            {
                throw new ArgumentNullException("lastData");
            }

            // passwordBytes stays null only when lastData is shorter than four bytes, because the
            // header is decoded at index 3.
            if (passwordBytes == null)
            {
                passwordBytes = new byte[0];
            }

            // The rest repeats the other overload's writer, using lastPassword and the recovered
            // passwordBytes.
            byte[] norm = string.IsNullOrWhiteSpace(lastPassword) ? data : EncryptData(data, lastPassword);

            Random rd = new Random();

            int h = norm.Length + 10 + passwordBytes.Length;
            int dis = norm.Length - (passwordBytes.Length * 2);

            if (dis < 0)
                dis = 5;

            start = rd.Next(5, dis);

            distance = 0;
            if (passwordBytes.Length != 0)
            {
                distance = (norm.Length - start) / passwordBytes.Length;
            }

            if (distance > 8)
                distance = 8;

            byte[] temp = new byte[h];
            lenBytes = BitConverter.GetBytes(passwordBytes.Length);
            startBytes = BitConverter.GetBytes(start);

            pswStart = start + 5;
            int j = 0;
            z = 0;
            temp[pswStart] = 200;

            if (string.IsNullOrWhiteSpace(lastPassword))
            {
                temp[pswStart] = 0;
            }

            for (int i = 0; i < h; i++)
            {
                if (i < 4)
                {
                    temp[i] = startBytes[i];
                    continue;
                }

                if (i == start)
                {
                    temp[i] = (byte)distance;
                    continue;
                }

                if (i > start && i <= start + 5)
                {
                    if (i < start + 5)
                    {
                        temp[i] = lenBytes[i - 1 - start];
                    }

                    continue;
                }

                if (i >= pswStart + distance && j < passwordBytes.Length)
                {
                    temp[i] = passwordBytes[j];
                    j++;

                    pswStart += distance;

                    continue;
                }

                temp[i] = norm[z];
                z++;


            }

            return temp;
        }

        /// <summary>
        /// Derives the key with Rfc2898DeriveBytes from the secret and a fixed salt, sized by
        /// RijndaelManaged's KeySize (256 bits by default, so 32 bytes). It uses the IV that
        /// RijndaelManaged generates at random. The output is a 4-byte IV length, the IV, then the
        /// ciphertext, which DecryptData reads through ReadByteArray.
        /// </summary>
        static byte[] EncryptData(byte[] data, string sharedSecret)
        {
            // An empty array is rejected too, with ArgumentNullException.
            if (data == null || data.Length == 0)
                throw new ArgumentNullException("data");

            if (string.IsNullOrEmpty(sharedSecret))
                throw new ArgumentNullException("sharedSecret");

            byte[] salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
            System.Security.Cryptography.RijndaelManaged aesAlg = null;

            try
            {
                System.Security.Cryptography.Rfc2898DeriveBytes key = new System.Security.Cryptography.Rfc2898DeriveBytes(sharedSecret, salt);
                aesAlg = new System.Security.Cryptography.RijndaelManaged();
                aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);

                var encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                byte[] ret;
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    msEncrypt.Write(BitConverter.GetBytes(aesAlg.IV.Length), 0, sizeof(int));
                    msEncrypt.Write(aesAlg.IV, 0, aesAlg.IV.Length);

                    // Disposing the CryptoStream before ToArray flushes the final padded block.
                    // MemoryStream.ToArray still works after the disposal closes the stream.
                    using (var csEncrypt = new System.Security.Cryptography.CryptoStream(msEncrypt, encryptor, System.Security.Cryptography.CryptoStreamMode.Write))
                    {
                        csEncrypt.Write(data, 0, data.Length);

                    }

                    ret = msEncrypt.ToArray();
                }

                return ret;
            }
            finally
            {
                // Clear runs in finally, so the key material is released even when encryption
                // throws.
                if (aesAlg != null)
                    aesAlg.Clear();
            }
        }

        /// <summary>
        /// Returns true when the data has no password flag, whatever password is passed. Otherwise
        /// it compares the embedded UTF-8 password by ordinal string equality. Null or empty data
        /// compares against "", so only "" matches.
        /// </summary>
        public static bool CheckPassword(byte[] data, string password)
        {
            string lastPassword = "";

            if (data != null && data.Length != 0)
            {
                byte[] passwordBytes = null;
                int start = 0;
                int distance = 0;

                byte[] lenBytes = new byte[4];
                byte[] startBytes = new byte[4];

                int pswStart = 5;
                int z = 0;

                bool hasPassw = false;

                int len = 0;
                for (int i = 0; i < data.Length; i++)
                {
                    if (i < 4)
                    {
                        startBytes[i] = data[i];
                        if (i == 3)
                        {
                            start = BitConverter.ToInt32(startBytes, 0);
                            pswStart = start + 5;
                            distance = (int)data[start];

                            for (int j = 1; j < 5; j++)
                            {
                                lenBytes[j - 1] = data[start + j];
                            }

                            len = BitConverter.ToInt32(lenBytes, 0);
                            hasPassw = data[start + 5] == 200;

                            passwordBytes = new byte[len];

                            // An item without the flag accepts any password.
                            if (!hasPassw)
                                return true;
                        }

                        continue;
                    }

                    if (i == start)
                    {
                        continue;
                    }

                    if (i > start && i <= start + 5)
                    {
                        continue;
                    }

                    if (i >= pswStart + distance && z < len)
                    {
                        if (passwordBytes != null)
                        {
                            passwordBytes[z] = data[i];
                        }
                        z++;

                        pswStart += distance;
                    }
                    else
                    {
                        continue;
                    }

                    if (z == len)
                    {
                        break;
                    }
                }

                if (hasPassw)
                {
                    lastPassword = Encoding.UTF8.GetString(passwordBytes);
                }
            }

            return lastPassword == password;
        }

        /// <summary>
        /// Reads start from the first four bytes and tests the flag byte at start+5; null or empty
        /// data gives false. start+5 must fall inside data, or the indexing throws.
        /// </summary>
        public static bool CheckIfPassword(byte[] data)
        {
            bool hasPassword = false;

            if (data != null && data.Length != 0)
            {
                int start = 0;

                byte[] lenBytes = new byte[4];
                byte[] startBytes = new byte[4];

                for (int i = 0; i < 4; i++)
                {
                    startBytes[i] = data[i];
                    if (i == 3)
                    {
                        start = BitConverter.ToInt32(startBytes, 0);
                        for (int j = 1; j < 5; j++)
                        {
                            lenBytes[j - 1] = data[start + j];
                        }

                        hasPassword = data[start + 5] == 200;
                    }

                }
            }

            return hasPassword;
        }

        /// <summary>
        /// Splits the layout into password bytes and payload, then decrypts the payload when the
        /// flag is set; otherwise the payload is returned as stored.
        /// </summary>
        public static byte[] DecryptStoreItemData(byte[] data)
        {
            if (data == null || data.Length == 0)
                throw new ArgumentNullException("data");

            byte[] norm = null;
            string lastPassword = "";

            byte[] passwordBytes = null;
            byte[] cipherData = null;

            int start = 0;
            int distance = 0;

            byte[] lenBytes = new byte[4];
            byte[] startBytes = new byte[4];

            int pswStart = 5;
            int z = 0;
            int cIndex = 0;

            bool hasPassw = false;

            int len = 0;
            for (int i = 0; i < data.Length; i++)
            {
                if (i < 4)
                {
                    startBytes[i] = data[i];
                    if (i == 3)
                    {
                        start = BitConverter.ToInt32(startBytes, 0);
                        pswStart = start + 5;
                        distance = (int)data[start];

                        for (int j = 1; j < 5; j++)
                        {
                            lenBytes[j - 1] = data[start + j];
                        }

                        len = BitConverter.ToInt32(lenBytes, 0);
                        hasPassw = data[start + 5] == 200;

                        passwordBytes = new byte[len];

                        // The data length minus the 10 header bytes and the len password bytes
                        // equals the payload length that EncryptStoreData wrote.
                        cipherData = new byte[data.Length - 10 - len];
                    }

                    continue;
                }

                if (i == start)
                {
                    continue;
                }

                if (i > start && i <= start + 5)
                {
                    continue;
                }

                if (i >= pswStart + distance && z < len)
                {
                    if (passwordBytes != null)
                    {
                        passwordBytes[z] = data[i];
                    }
                    z++;

                    pswStart += distance;
                }
                else
                {
                    // Each byte that is neither header nor password is appended in order,
                    // rebuilding the payload.
                    if (cipherData != null)
                    {
                        cipherData[cIndex] = data[i];
                    }
                    cIndex++;
                }
            }

            // If the flag is set but the decoded password is blank, norm stays null and null is
            // returned.
            if (hasPassw)
                lastPassword = Encoding.UTF8.GetString(passwordBytes);
            else
                norm = cipherData;

            if (!string.IsNullOrWhiteSpace(lastPassword) && cipherData != null)
            {
                norm = DecryptData(cipherData, lastPassword);
            }

            return norm;
        }

        /// <summary>
        /// Inverse of EncryptData: it reads the IV prefix and derives the key the same way. A wrong
        /// secret gives a different key, and DecryptStorePackage turns any resulting exception into
        /// "Wrong password!".
        /// </summary>
        public static byte[] DecryptData(byte[] data, string sharedSecret)
        {
            if (data == null || data.Length == 0)
                throw new ArgumentNullException("data");

            if (string.IsNullOrEmpty(sharedSecret))
                throw new ArgumentNullException("sharedSecret");

            byte[] salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
            System.Security.Cryptography.RijndaelManaged aesAlg = null;
            byte[] decrypted = null;

            // A whitespace-only secret passes the checks above but skips decryption, so null is
            // returned.
            if (!string.IsNullOrWhiteSpace(sharedSecret))
            {
                try
                {
                    System.Security.Cryptography.Rfc2898DeriveBytes key = new System.Security.Cryptography.Rfc2898DeriveBytes(sharedSecret, salt);
                    using (MemoryStream msDecrypt = new MemoryStream(data))
                    {
                        aesAlg = new System.Security.Cryptography.RijndaelManaged();

                        aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);
                        // Reading the IV first advances the stream, so the CryptoStream sees only
                        // ciphertext.
                        aesAlg.IV = ReadByteArray(msDecrypt);

                        var decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                        using (var csDecrypt = new System.Security.Cryptography.CryptoStream(msDecrypt, decryptor, System.Security.Cryptography.CryptoStreamMode.Read))
                        {
                            using (MemoryStream msd = new MemoryStream())
                            {
                                csDecrypt.CopyTo(msd);
                                decrypted = msd.ToArray();
                            }
                        }
                    }
                }
                finally
                {
                    if (aesAlg != null)
                        aesAlg.Clear();
                }
            }

            return decrypted;
        }

        /// <summary>
        /// Reads a 4-byte length, then exactly that many bytes, and throws SystemException on a
        /// short read. This matches the prefix EncryptData writes.
        /// </summary>
        static byte[] ReadByteArray(Stream s)
        {
            byte[] rawLength = new byte[sizeof(int)];
            if (s.Read(rawLength, 0, rawLength.Length) != rawLength.Length)
            {
                throw new SystemException("Stream did not contain properly formatted byte array");
            }

            byte[] buffer = new byte[BitConverter.ToInt32(rawLength, 0)];
            if (s.Read(buffer, 0, buffer.Length) != buffer.Length)
            {
                throw new SystemException("Did not read byte array properly");
            }

            return buffer;
        }

        public static T GetWrappedObject<T>(this ItemWrapper item)
        {
            void CheckTypesConsistency(Type t)
            {
                Type expected = typeof(T);
                if (!expected.Equals(t))
                {
                    throw new ArgumentException("Types inconsistency! Between " + expected.Name + " and " + t.Name + ".");
                }
            }

            T obj = default(T);

            if (item == null)
            {
                return obj;
            }

            // Typed cases check T against the type expected for item.Type, then jump by goto case
            // to the shared deserialization under Unknown. Unknown, PortfolioTest, ChartTemplate
            // and WorkSpace skip the check.
            switch (item.Type)
            {
                case StoreItemType.CustomStudie:
                case StoreItemType.CustomServerStudie:
                case StoreItemType.CustomWizardStudie:
                    CheckTypesConsistency(typeof(RelativeStrengthFormula));
                    goto case StoreItemType.Unknown;
                case StoreItemType.ExpertAdviser:
                    CheckTypesConsistency(typeof(ExpertAdvisor));
                    goto case StoreItemType.Unknown;

                case StoreItemType.LoopSystem:
                    CheckTypesConsistency(typeof(LoopSystem));
                    goto case StoreItemType.Unknown;

                case StoreItemType.PortfolioSystem:
                    CheckTypesConsistency(typeof(RelativeStrengthSelection));
                    goto case StoreItemType.Unknown;

                case StoreItemType.Scanner:
                    CheckTypesConsistency(typeof(MarketScanner));
                    goto case StoreItemType.Unknown;
                case StoreItemType.Basket:
                    CheckTypesConsistency(typeof(M4.JALVANEX.Baskets.BasketItem));
                    goto case StoreItemType.Unknown;
                case StoreItemType.Unknown:
                case StoreItemType.PortfolioTest:
                case StoreItemType.ChartTemplate:
                case StoreItemType.WorkSpace:
                    // The result is cached in item.DeserializedData, so later calls skip decoding.
                    if (item.DeserializedData == null)
                    {
                        if (item.SerializedData != null)
                        {
                            // DecryptStoreItemData runs outside the try, so its exceptions
                            // propagate. Only deserialization errors are written to output, and
                            // default(T) is returned.
                            using (MemoryStream stream = new MemoryStream(StoreSecurity.DecryptStoreItemData(item.SerializedData)))
                            {
                                try
                                {
                                    obj = Serializer.Deserialize<T>(stream);
                                    item.DeserializedData = obj;
                                }
                                catch (Exception ex)
                                {
                                    frmMain.GInstance.WriteOutput(ex);
                                }

                            }
                        }
                    }
                    else
                    {
                        // A cached object of another type yields default(T).
                        if (item.DeserializedData is T)
                            obj = (T)item.DeserializedData;
                    }

                    break;

                // Any other StoreItemType throws.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return obj;
        }

        /// <summary>
        /// Returns 64 lowercase hex characters of the SHA-256 of the value's UTF-8 bytes.
        /// </summary>
        private static string sha256_hash(string value)
        {
            StringBuilder Sb = new StringBuilder();

            using (System.Security.Cryptography.SHA256 hash = System.Security.Cryptography.SHA256.Create())
            {
                Encoding enc = Encoding.UTF8;
                Byte[] result = hash.ComputeHash(enc.GetBytes(value));

                foreach (Byte b in result)
                    Sb.Append(b.ToString("x2"));
            }

            return Sb.ToString();
        }
    }
}
