#!/usr/bin/env bash
# Makes the local CA with which the stand-in servers (standin.py) sign their certificates for the
# https hosts, and adds it to Mono's trust store (cert-sync --user), so the programs accept the
# stand-in's TLS. Run once before the stand-in; again is harmless.
#   bash stubs/servers/makeca.sh [DIR]        (DIR defaults to bin/standin-ca)
set -eu
cd "$(dirname "$0")/../.."
dir=${1:-${STANDIN_CA_DIR:-bin/standin-ca}}
mkdir -p "$dir"
if [ ! -s "$dir/ca.crt" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -sha256 -days 3650 -keyout "$dir/ca.key" -out "$dir/ca.crt" \
    -subj "/CN=DalvoDex stand-in CA $(date +%s%N)" -addext "basicConstraints=critical,CA:TRUE" \
    -addext "keyUsage=critical,keyCertSign,cRLSign" 2>/dev/null
  rm -f "$dir"/host-*.crt
fi
# cert-sync makes the user store match the bundle it is given, so it gets the system CAs too; each
# CA has its own name, since the store files certificates by subject.
bundle="$dir/trust-bundle.crt"
cat /etc/ssl/certs/ca-certificates.crt "$dir/ca.crt" > "$bundle" 2>/dev/null || cp "$dir/ca.crt" "$bundle"
cert-sync --quiet --user "$bundle"
echo "stand-in CA: $dir/ca.crt"
