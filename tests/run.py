# Builds and starts the site on loopback, runs the tests over HTTP against it, then stops it.
import json, os, signal, subprocess, sys, time, urllib.error, urllib.request

PORT = os.environ.get("TEST_PORT", "18080")
BASE = "http://127.0.0.1:%s" % PORT


def search(body):
    request = urllib.request.Request(BASE + "/api/Data/Search", json.dumps(body).encode(),
                                     {"Content-Type": "application/json"})
    with urllib.request.urlopen(request, timeout=60) as response:
        return json.load(response)["Items"]


def search_text(text, custom=""):
    return search({"context": json.dumps({"Text": text, "CustomParameter": custom})})


def test_search_highlights_matches():
    items = search_text("bond 3", "<hi>")
    assert sorted(item["Text"] for item in items) == ["13 James Bond", "3 James Bond"], items
    for item in items:
        html = item["Attributes"]["RESULT_HTML"]
        assert "<b style='color:red;'>Bond</b>" in html and "&lt;hi&gt;" in html, html
        assert item["Attributes"]["LOGO_URL"] == "/bond.jpg"


def test_search_branches():
    assert search_text("b") == []
    assert search_text("goldfinger") == []
    try:
        search({})
        assert False, "a body with no context gave a result"
    except urllib.error.HTTPError as error:
        assert error.code >= 500, error.code


def test_page_wires_box_to_search():
    with urllib.request.urlopen(BASE + "/", timeout=60) as response:
        page = response.read().decode()
    assert 'id="radAutoComplete"' in page and '"api/Data/Search"' in page, page
    assert 'id="customText"' in page, page


server = subprocess.Popen(["./serve"], cwd=os.path.dirname(os.path.abspath(__file__)) + "/..",
                          env=dict(os.environ, PORT=PORT), start_new_session=True)
try:
    for _ in range(180):
        try:
            search_text("warm up")
            break
        except (OSError, ValueError):
            assert server.poll() is None, "the site did not start"
            time.sleep(1)
    passed = failed = 0
    for name, test in list(globals().items()):
        if name.startswith("test_"):
            try:
                test()
                passed += 1
            except Exception as error:
                failed += 1
                print("FAIL %s: %r" % (name, error))
    print("%d passed, %d failed" % (passed, failed))
finally:
    os.killpg(server.pid, signal.SIGTERM)
    server.wait()
sys.exit(1 if failed else 0)
