/*
 * Reads text lines backwards from the end of a seekable stream, one chunk at a time. ReadBuffer
 * moves bytePos from the end toward the start, reads up to 1024 bytes at a time and decodes them
 * into _charBuffer. ReadLinesFromTheEnd scans each chunk right to left, splits on line breaks and
 * carries a partial line into the earlier chunk in a StringBuilder. The position and buffers live
 * on the instance, and Close or Dispose releases the stream and clears them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Runtime.CompilerServices;

namespace M4
{
    public class FileReader : IDisposable
    {
        private Stream _stream;
        private Encoding _encoding;
        private Decoder _decoder;
        /// <summary>
        /// Size in bytes of each backward read.
        /// </summary>
        internal static int DefaultBufferSize => 1024;
        public FileReader(System.IO.Stream stream)
            : this(stream, System.Text.Encoding.UTF8) {
        }

        public FileReader(System.IO.Stream stream, System.Text.Encoding encoding) {
            Init(stream, encoding, false, DefaultBufferSize);
        }

        /// <summary>
        /// Sizes the char buffer for the most chars the encoding can produce from one full byte
        /// buffer. The byte counters start at zero, which ReadBuffer treats as nothing read yet.
        /// </summary>
        void Init(Stream stream,
                  Encoding encoding,
                  bool detectEncodingFromByteOrderMarks, int bufferSize) {
            _stream = stream;
            _encoding = encoding;
            _decoder = encoding.GetDecoder();
            _byteBuffer = new byte[bufferSize];
            _maxCharsPerBuffer = encoding.GetMaxCharCount(bufferSize);
            _charBuffer = new char[_maxCharsPerBuffer];
            byteLen = 0;
            bytePos = 0;
            _detectEncoding = detectEncodingFromByteOrderMarks;
        }
        public void Close() {
            Dispose(true);
        }

        void IDisposable.Dispose() {
            Dispose(true);
        }

        /// <summary>
        /// Stream.Close can throw, so the fields are cleared in finally; after that,
        /// ReadLinesFromTheEnd throws because _stream is null. LeaveOpen is always false, so the
        /// stream is always closed when disposing.
        /// </summary>
        protected void Dispose(bool disposing) {
            try {
                // Note that Stream.Close() can potentially throw here. So we need to 
                // ensure cleaning up internal resources, inside the finally block.  
                if (!LeaveOpen && disposing && (_stream != null))
                    _stream.Close();
            }
            finally {
                if (!LeaveOpen && (_stream != null)) {
                    _stream = null;
                    _encoding = null;
                    _decoder = null;
                    _byteBuffer = null;
                    _charBuffer = null;
                    _charsRead = 0;
                }
            }
        }
        internal bool LeaveOpen { get { return false; } }
        int byteLen;
        long bytePos;
        private byte[] _byteBuffer;
        private int _charsRead;
        private char[] _charBuffer;
        private int _maxCharsPerBuffer;
        private bool _detectEncoding;

        /// <summary>
        /// Drops the first n bytes by shifting the rest to the front; it is used to strip a byte
        /// order mark.
        /// </summary>
        void CompressBuffer(int n) {
            Debug.Assert(byteLen >= n, "CompressBuffer was called with a number of bytes greater than the current buffer length.  Are two threads using this StreamReader at the same time?");
            System.Buffer.BlockCopy(_byteBuffer, n, _byteBuffer, 0, byteLen - n);
            byteLen -= n;
        }

        /// <summary>
        /// Checks the first bytes for a byte order mark. When one is found, it switches the
        /// encoding, removes the mark and rebuilds the decoder and char buffer. FF FE followed by
        /// two zero bytes is left alone, and exactly two bytes that match nothing leave detection
        /// on for a later call.
        /// </summary>
        private void DetectEncoding() {
            if (byteLen < 2)
                return;
            _detectEncoding = false;
            bool changedEncoding = false;
            if (_byteBuffer[0] == 0xFE && _byteBuffer[1] == 0xFF) {
                // Big Endian Unicode

                _encoding = new UnicodeEncoding(true, true);
                CompressBuffer(2);
                changedEncoding = true;
            }
            else if (_byteBuffer[0] == 0xFF && _byteBuffer[1] == 0xFE) {
                // Little Endian Unicode, or possibly little endian UTF32

                if (byteLen < 4 || _byteBuffer[2] != 0 || _byteBuffer[3] != 0) {
                    _encoding = new UnicodeEncoding(false, true);
                    CompressBuffer(2);
                    changedEncoding = true;
                }
            }
            else if (byteLen >= 3 && _byteBuffer[0] == 0xEF && _byteBuffer[1] == 0xBB && _byteBuffer[2] == 0xBF) {
                // UTF-8

                _encoding = Encoding.UTF8;
                CompressBuffer(3);
                changedEncoding = true;
            }
            else if (byteLen == 2)
                _detectEncoding = true;

            if (changedEncoding) {
                _decoder = _encoding.GetDecoder();
                _maxCharsPerBuffer = _encoding.GetMaxCharCount(_byteBuffer.Length);
                _charBuffer = new char[_maxCharsPerBuffer];
            }
        }

        /// <summary>
        /// Returns lines in file order: the last linesCount lines that are not skipped, or all
        /// lines when linesCount is 0. An empty stream gives null. For "a\nb\nc" with linesCount 2,
        /// the result is ["b","c"].
        /// </summary>
        public string[] ReadLinesFromTheEnd(int linesCount = 0, bool skipEmptyLines = true)
        {
            if (_stream == null)
                throw new ArgumentNullException("_stream");
            // Reads the first chunk, which holds the end of the file, only if no chars are
            // buffered yet.
            if (_charsRead == 0 && ReadBuffer() == 0)
                return null;

            var resultList = new List<string>(linesCount);
            int resultCounter = 0;
            StringBuilder sb = null;

            do
            {
                // endIndex minus one is the number of chars scanned since the last break, which is
                // the length of the line being collected; bom marks where that line starts.
                int index = _charsRead - 1;
                int endIndex = _charsRead - index;
                int bom = 0;

                do
                {
                    var chr = _charBuffer[index];

                    if (chr == '\r' || chr == '\n')
                    {
                        // The line starts right after the break character.
                        bom = index + 1;
                        if (chr == '\r')
                        {
                            if (bom < _charsRead)
                            {
                                if (_charBuffer[bom] == '\n')
                                {
                                    bom++;
                                    index--;
                                    endIndex--;
                                }
                            }
                        }

                        string line;
                        // A non-null sb holds the tail of this line taken from a later chunk, so
                        // this chunk's part of the line goes in front of it.
                        if (sb != null)
                        {
                            sb.Insert(0, _charBuffer, bom, endIndex - 1);
                            line = sb.ToString();
                            sb = null;
                        }
                        else
                        {
                            line = new string(_charBuffer, bom, endIndex - 1);
                        }

                        if (!skipEmptyLines || !string.IsNullOrWhiteSpace(line))
                        {
                            // Inserting at 0 keeps the list in file order while the scan runs
                            // backwards.
                            resultList.Insert(0, line);
                            resultCounter++;
                        }

                        endIndex = 0;
                        // For "\r\n" the '\n' is met first; stepping over the '\r' stops the pair
                        // from producing an extra empty line.
                        if (chr == '\n' && index > 0 && _charBuffer[index - 1] == '\r')
                            index--;

                        if (linesCount > 0 && resultCounter >= linesCount)
                            return resultList.ToArray();
                    }

                    endIndex++;
                    index--;
                }
                while (index >= 0);

                // The text before the chunk's first break continues into the earlier chunk, so it
                // is kept as the start of a partial line.
                if (sb == null && endIndex > 0)
                    sb = new StringBuilder(bom + 80);

                sb.Insert(0, _charBuffer, 0, endIndex - 1);
            }
            while (ReadBuffer() > 0);

            // The remaining text is the file's first line, which has no break before it; it is
            // added without the skipEmptyLines check.
            if (sb != null && (linesCount == 0 || resultList.Count < linesCount))
            {
                resultList.Insert(0, sb.ToString());
            }

            return resultList.ToArray();
        }
        private int ReadBuffer()
        {
            _charsRead = 0;

            // On the first call, a stream longer than one chunk starts at its last 1024 bytes; a
            // shorter stream is read from offset 0.
            if (bytePos == 0 && byteLen == 0 && _stream.Length > FileReader.DefaultBufferSize)
                bytePos = _stream.Length - FileReader.DefaultBufferSize;

            do
            {
                int size = _byteBuffer.Length;
                // A negative position means less than a full chunk remains, so only the bytes from
                // offset 0 up to the previous start are read. A position of -2048 or lower, set
                // once offset 0 has been read, gives a negative size and ends reading.
                if (bytePos < 0)
                {
                    size = FileReader.DefaultBufferSize + (int)bytePos;
                    if (size < 0)
                        break;
                    bytePos = 0;
                }
                _stream.Seek(bytePos, SeekOrigin.Begin);
                byteLen = _stream.Read(_byteBuffer, 0, size);
                if (byteLen == 0) // We're at EOF
                    break;
                // Leading UTF-8 continuation bytes belong to a char that starts in the earlier chunk.
                int skip = 0;
                // Up to three leading UTF-8 continuation bytes (bit pattern 10xxxxxx) belong to a
                // character that starts in the earlier chunk. They are skipped here and read with
                // that chunk.
                while (bytePos > 0 && _encoding is UTF8Encoding && skip < 3 && skip < byteLen && (_byteBuffer[skip] & 0xC0) == 0x80)
                    skip++;
                // Once offset 0 has been read, or the read was shorter than a full chunk, the
                // position is pushed far negative so the next call returns 0.
                if (size < FileReader.DefaultBufferSize || bytePos == 0)
                    this.bytePos = -2 * FileReader.DefaultBufferSize;
                // The next chunk ends where the decoded part of this one starts. Reading 1024
                // bytes at 5000 with a skip of 1 moves bytePos to 3977, so the next read covers
                // 3977 to 5000, including the skipped byte.
                bytePos -= byteLen - skip;
                // On the first call to ReadBuffer, if we're supposed to detect the encoding, do it.
                if (_detectEncoding && byteLen >= 2)
                    DetectEncoding();

                // flush is true, so the decoder keeps no partial character between chunks.
                _charsRead += _decoder.GetChars(_byteBuffer, skip, byteLen - skip, _charBuffer, _charsRead, true);

            } while (_charsRead == 0);
            return _charsRead;
        }

    }
}
