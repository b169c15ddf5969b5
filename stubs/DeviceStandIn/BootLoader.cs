/*
 * The device stand-in's boot loader, the other side of the firmware updater (FirmwareUpdate).
 * 0x0100 with AskId 0 to the running application answers and restarts the device into its boot
 * loader: the connection drops and the next one is served by the boot loader. There 0x0100
 * (AskId 0) starts a transfer, 0x0101 announces the image length in bytes, 0x0103 the erase flag,
 * 0x0102 carries the blocks (block number, byte count, bytes in words, at most 128 bytes) and
 * 0x0100 with AskId 1 ends it: the blocks must add up to the announced length, else BadImage.
 * A finished transfer (erasing the application data when asked) restarts into the application.
 * Every boot loader frame carries the firmware's product id: another product's gets WrongProduct.
 */
using System;

namespace DeviceStandIn
{
    public partial class Device
    {
        /// <summary>Error code: the blocks do not match the announced length</summary>
        public const uint BadImage = 4;
        /// <summary>Error code: the firmware is for another product</summary>
        public const uint WrongProduct = 5;

        bool _loader, _restart, _erase;
        uint _announced, _received, _nextBlock;
        byte[] _image;

        /// <summary>
        /// True once after a reply that restarts the device: the connection is then dropped
        /// </summary>
        public bool Restarting()
        {
            bool r = _restart;
            _restart = false;
            return r;
        }

        partial void AddBootLoader()
        {
            Handlers[0x0100] = Ask;
            Handlers[0x0101] = p => Loader(p, () => { _announced = p[0]; _image = new byte[p[0]]; _received = _nextBlock = 0; });
            Handlers[0x0103] = p => Loader(p, () => _erase = p[0] == 1);
            Handlers[0x0102] = Block;
        }

        uint[] Loader(uint[] p, Action set)
        {
            if (!_loader) return new uint[] { UnknownCommand };
            if (p.Length < 1) return new uint[] { BadArgument };
            set();
            return new uint[] { Ok };
        }

        uint[] Ask(uint[] p)
        {
            if (p.Length < 1 || p[0] > 1) return new uint[] { BadArgument };
            if (p[0] == 0)
            {
                _restart = !_loader;
                _loader = true;
                _image = null;
                _announced = _received = _nextBlock = 0;
                _erase = false;
                return new uint[] { Ok };
            }
            if (!_loader || _image == null) return new uint[] { UnknownCommand };
            if (_received != _announced) return new uint[] { BadImage };
            if (_erase) Reset(null);
            _loader = false;
            _restart = true;
            return new uint[] { Ok };
        }

        uint[] Block(uint[] p)
        {
            if (!_loader) return new uint[] { UnknownCommand };
            if (_image == null || p.Length < 2 || p[0] != _nextBlock || p[1] == 0 || p[1] > 128 || p.Length != 2 + (p[1] + 3) / 4)
                return new uint[] { BadArgument };
            if (_received + p[1] > _announced) return new uint[] { BadImage };
            byte[] data = new byte[(p.Length - 2) * 4];
            Buffer.BlockCopy(p, 8, data, 0, data.Length);
            Array.Copy(data, 0, _image, _received, p[1]);
            _received += p[1];
            _nextBlock++;
            return new uint[] { Ok };
        }
    }
}
