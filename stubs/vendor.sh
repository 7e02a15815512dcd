#!/bin/bash
# Stand-in for the vendor's ad and version servers, not the vendor's own.
#   stubs/vendor.sh start   maps www.diaryvendor.example and www.diary-vendor.example to 127.0.0.1,
#                           makes a self-signed certificate for the second one that Mono trusts,
#                           and serves stubs/vendor/ there in the background (http 80, https 443)
#   stubs/vendor.sh stop    stops that server
set -e
cd "$(dirname "$0")"
SUDO=
[ "$(id -u)" = 0 ] || SUDO=sudo
state=/tmp/zenvabex-vendor
if [ "$1" = stop ]; then
    [ -f $state/pid ] && $SUDO kill "$(cat $state/pid)" && rm -f $state/pid
    exit 0
fi

for host in www.diaryvendor.example www.diary-vendor.example; do
    grep -q " $host\$" /etc/hosts || echo "127.0.0.1 $host" | $SUDO tee -a /etc/hosts >/dev/null
done
mkdir -p $state
if [ ! -f $state/vendor.crt ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 365 -subj /CN=www.diary-vendor.example \
        -addext subjectAltName=DNS:www.diary-vendor.example -keyout $state/vendor.key -out $state/vendor.crt 2>/dev/null
    $SUDO cp $state/vendor.crt /usr/local/share/ca-certificates/zenvabex-vendor-stand-in.crt
    $SUDO update-ca-certificates >/dev/null
fi
[ -f $state/pid ] && $SUDO kill "$(cat $state/pid)" 2>/dev/null || true
$SUDO python3 vendor_server.py $state/vendor.crt $state/vendor.key >$state/log 2>&1 &
echo $! > $state/pid
