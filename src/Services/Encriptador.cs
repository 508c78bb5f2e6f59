/*
 * Encrypts and decrypts strings with TripleDES under a fixed built-in key, producing and reading
 * Base64 text. Encriptar and Decriptar form the matching pair, and text can only be read back with
 * the same key that encrypted it.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace DalreDor.Services
{
    public class Encriptador
    {
        #region private vars

        private const string Chave = "CHAVE_PLACEHOLDER";

        #endregion

        #region public methods

        public static string Encriptar(string texto)
        {
            return Encrypt(texto, Chave);
        }

        public static string Decriptar(string texto)
        {
            return Decrypt(texto, Chave);
        }

        #endregion

        #region private methods

        private static string Encrypt(string senhaCripto, string chave)
        {
            var cripto = new TripleDESCryptoServiceProvider();
            var md5 = new MD5CryptoServiceProvider();

            // MD5 turns the key text into 16 bytes, which TripleDES accepts as a two-part key.
            var mensagemBytes = md5.ComputeHash(Encoding.UTF8.GetBytes(chave));

            cripto.Key = mensagemBytes;
            // ECB mode uses no IV, so nothing but the key is needed to decrypt.
            cripto.Mode = CipherMode.ECB;

            var dados = Encoding.UTF8.GetBytes(senhaCripto);
            // The cipher bytes are Base64-encoded so that the result can be stored as plain text.
            return Convert.ToBase64String(cripto.CreateEncryptor()
                                                .TransformFinalBlock(dados, 0, dados.Length));
        }

        private static string Decrypt(string strCriptografada, string chave)
        {
            var descript = new TripleDESCryptoServiceProvider();
            var md5 = new MD5CryptoServiceProvider();

            var mensagemBytes = md5.ComputeHash(Encoding.UTF8.GetBytes(chave));
            descript.Key = mensagemBytes;
            descript.Mode = CipherMode.ECB;

            // Input that is not valid Base64 throws FormatException here, and a wrong key or
            // damaged data fails in TransformFinalBlock.
            var dados = Convert.FromBase64String(strCriptografada);
            return Encoding.UTF8.GetString(descript.CreateDecryptor()
                                                   .TransformFinalBlock(dados, 0, dados.Length));
        }

        #endregion
    }
}
