using System;
using System.Security.Cryptography;
using System.Text;

namespace zalsadex {
    // 로그인 서버로 보내는 아이디/비밀번호와 레지스트리에 저장하는 로그인 정보를 암호화한다.
    // DES: 8자 키의 ASCII 바이트를 키와 IV로 쓰고, UTF-8 문자열을 Base64 문자열로 바꾼다.
    class WATCrypt {
        private byte[] key;

        public WATCrypt(string key) {
            this.key = Encoding.ASCII.GetBytes(key);
        }

        public string Encrypt(string text) {
            using (DES des = DES.Create()) {
                byte[] data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(des.CreateEncryptor(key, key).TransformFinalBlock(data, 0, data.Length));
            }
        }

        public string Decrypt(string text) {
            using (DES des = DES.Create()) {
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(des.CreateDecryptor(key, key).TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
