using System;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;

namespace selviZa{
	// Blowfish on 8-byte blocks, each block on its own, so that any leading part of a
	// note can be decoded without the rest. The last block is padded with zeros.
	public class mirolixBlowfish{
		private const int BlockSize = 8;
		private BlowfishEngine Encoder;
		private BlowfishEngine Decoder;
		public mirolixBlowfish(){
		}
		public void Initialize(byte[] key){
			Encoder = new BlowfishEngine();
			Encoder.Init(true, new KeyParameter(key));
			Decoder = new BlowfishEngine();
			Decoder.Init(false, new KeyParameter(key));
		} // end of Initialize
		// length of len bytes once encoded: rounded up to the block size
		public static long GetOutputLength(int len){
			return (len + BlockSize - 1) / BlockSize * BlockSize;
		} // end of GetOutputLength
		// inbuff and outbuff may be the same array
		public void Encode(ref byte[] inbuff, ref byte[] outbuff, int len){
			byte[] block = new byte[BlockSize];
			for (int pos = 0; pos < len; pos += BlockSize){
				Array.Clear(block, 0, BlockSize);
				Array.Copy(inbuff, pos, block, 0, Math.Min(BlockSize, len - pos));
				Encoder.ProcessBlock(block, 0, outbuff, pos);
			}
		} // end of Encode
		// decodes the whole blocks of the first len bytes
		public void Decode(ref byte[] inbuff, ref byte[] outbuff, int len){
			for (int pos = 0; pos + BlockSize <= len; pos += BlockSize){
				Decoder.ProcessBlock(inbuff, pos, outbuff, pos);
			}
		} // end of Decode
	} // end of class mirolixBlowfish
}// end of selviZa
